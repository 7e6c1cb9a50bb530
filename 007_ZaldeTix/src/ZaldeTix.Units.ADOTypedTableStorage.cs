/*
 * Defines two typed DataTable/DataRow pairs for package metadata. One table holds catalog, schema
 * and package names, and the other adds a procedure name and a procedure type, all stored as
 * string columns. Each table builds its columns once in InitClass and keeps them in fields; its
 * rows reach those fields through a cached reference to the owning table. Row creation goes
 * through the DataTable factory: NewRow calls NewRowFromBuilder, which builds the matching typed
 * row. After base.Clone, InitVariables re-reads the column fields by name so they refer to the
 * clone's columns.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Resources;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace ZaldeTix{
	[TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TPackagesTable : DataTable
	{
		/// <summary>
		/// Column references filled by InitClass or InitVariables; the row accessors index through
		/// these fields, so they must always match entries in Columns.
		/// </summary>
		internal DataColumn FColumnCatalogName;
		internal DataColumn FColumnSchemaName;
		internal DataColumn FColumnPackageName;

		/// <summary>
		/// Sets the table name, then wraps column creation in BeginInit/EndInit so the three
		/// columns are added as one initialization step.
		/// </summary>
		public TPackagesTable()
		{
			TableName = "Packages";
			BeginInit();
			InitClass();
			EndInit();
		}

		/// <summary>
		/// base.Clone builds the copy through CreateInstance and then copies the schema.
		/// InitVariables then points the clone's column fields at the columns the clone's Columns
		/// collection actually holds. Without it, the clone's typed accessors could index columns
		/// that are not in its collection.
		/// </summary>
		public override DataTable Clone()
		{
			var cln = base.Clone() as TPackagesTable;
			cln.InitVariables();
			var result = cln;
			return result;
		}

		/// <summary>
		/// NewRow reaches NewRowFromBuilder, so the cast yields a TPackagesRow. The row is detached
		/// until it is passed to AddPackagesRow.
		/// </summary>
		public TPackagesRow NewPackagesRow()
		{
			var result = NewRow() as TPackagesRow;
			return result;
		}

		/// <summary>
		/// Removing detaches the row from this table. Its TPackagesTable reference, cached at
		/// construction, is left unchanged.
		/// </summary>
		public void RemovePackagesRow(TPackagesRow Row)
		{
			Rows.Remove(Row);
		}

		/// <summary>
		/// Exposes the Rows enumerator so foreach can walk the table directly. Items come back
		/// typed as object, so the loop variable's type does the cast.
		/// </summary>
		public virtual IEnumerator GetEnumerator()
		{
			var result = Rows.GetEnumerator();
			return result;
		}

		public void AddPackagesRow(TPackagesRow Row)
		{
			Rows.Add(Row);
		}

		/// <summary>
		/// Fills a fresh detached row before adding it, so the row enters Rows with all three
		/// values already set. For example, ("C", "S", "P") adds one row and Count rises by one.
		/// </summary>
		public void AddPackagesRow(string CatalogName, string SchemaName, string PackageName)
		{
			var rowPackagesRow = NewPackagesRow();
			rowPackagesRow.CatalogName = CatalogName;
			rowPackagesRow.SchemaName = SchemaName;
			rowPackagesRow.PackageName = PackageName;
			AddPackagesRow(rowPackagesRow);
		}

		/// <summary>
		/// DataTable calls this when it needs a new table of the same kind, for example during
		/// Clone, so the copy is again a TPackagesTable.
		/// </summary>
		protected override DataTable CreateInstance()
		{
			var result = new TPackagesTable();
			return result;
		}

		/// <summary>
		/// Makes every row this table creates a TPackagesRow, which is what lets NewPackagesRow and
		/// GetItem cast with as.
		/// </summary>
		protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
		{
			var result = new TPackagesRow(Builder);
			return result;
		}

		protected override Type GetRowType()
		{
			var result = typeof(TPackagesRow);
			return result;
		}

		/// <summary>
		/// Rows[Index] throws for an index outside 0 to Count - 1. The as cast gives null only for
		/// a row that is not a TPackagesRow.
		/// </summary>
		protected TPackagesRow GetItem(int Index)
		{
			var result = Rows[Index] as TPackagesRow;
			return result;
		}

		protected int GetCount()
		{
			var result = Rows.Count;
			return result;
		}

		/// <summary>
		/// Each column is string-typed, and its caption is loaded from a resource string keyed
		/// under DBXMetaDataReader. The order of Columns.Add sets the column ordinals 0 to 2.
		/// </summary>
		internal void InitClass()
		{
			FColumnCatalogName = new DataColumn("CatalogName", typeof(System.String));
			FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName");
			Columns.Add(FColumnCatalogName);
			FColumnSchemaName = new DataColumn("SchemaName", typeof(System.String));
			FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName");
			Columns.Add(FColumnSchemaName);
			FColumnPackageName = new DataColumn("PackageName", typeof(System.String));
			FColumnPackageName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPackageName");
			Columns.Add(FColumnPackageName);
		}

		/// <summary>
		/// Looks columns up by the same names InitClass gave them. Renaming a column in one method
		/// and not the other leaves a field null.
		/// </summary>
		internal void InitVariables()
		{
			FColumnCatalogName = Columns["CatalogName"];
			FColumnSchemaName = Columns["SchemaName"];
			FColumnPackageName = Columns["PackageName"];
		}

		[Browsable(false)]
		public DataColumn CatalogNameColumn
		{
			get
			{
				var result = FColumnCatalogName;
				return result;
			}
		}

		[Browsable(false)]
		public DataColumn SchemaNameColumn
		{
			get
			{
				var result = FColumnSchemaName;
				return result;
			}
		}

		[Browsable(false)]
		public DataColumn PackageNameColumn
		{
			get
			{
				var result = FColumnPackageName;
				return result;
			}
		}

		[Browsable(false)]
		public int Count
		{
			get
			{
				var result = GetCount();
				return result;
			}
		}

		[Browsable(false)]
		public TPackagesRow this[int Index]
		{
			get
			{
				var result = GetItem(Index);
				return result;
			}
		}
		/// <summary>
		/// Forces the unit type's static constructor to run before this type is first used, so any
		/// state it sets up exists when tables are built.
		/// </summary>
		static TPackagesTable()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
		}
	}

	[TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TPackagesRow : DataRow
	{
		/// <summary>
		/// Owning table cached at construction; every typed getter and setter reads its column
		/// objects through this reference.
		/// </summary>
		internal TPackagesTable FTablePackages;

		/// <summary>
		/// Rows built by the table's NewRowFromBuilder receive that table through the builder, and
		/// Table exposes it here.
		/// </summary>
		public TPackagesRow(DataRowBuilder Builder) : base(Builder)
		{
			FTablePackages = Table as TPackagesTable;
		}

		/// <summary>
		/// Call this before reading CatalogName, because the getter's string cast fails on DBNull.
		/// </summary>
		public bool IsCatalogNameNull()
		{
			var result = IsNull(FTablePackages.CatalogNameColumn);
			return result;
		}

		/// <summary>
		/// Stores DBNull.Value, which is how an absent value is represented, as opposed to an empty
		/// string.
		/// </summary>
		public void SetCatalogNameNull()
		{
			this[FTablePackages.CatalogNameColumn] = DBNull.Value;
		}

		public bool IsSchemaNameNull()
		{
			var result = IsNull(FTablePackages.SchemaNameColumn);
			return result;
		}

		public void SetSchemaNameNull()
		{
			this[FTablePackages.SchemaNameColumn] = DBNull.Value;
		}

		public bool IsPackageNameNull()
		{
			var result = IsNull(FTablePackages.PackageNameColumn);
			return result;
		}

		public void SetPackageNameNull()
		{
			this[FTablePackages.PackageNameColumn] = DBNull.Value;
		}

		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				var result = GetCatalogName();
				return result;
			}
			set
			{
				SetCatalogName(value);
			}
		}

		/// <summary>
		/// Casting DBNull.Value to string throws InvalidCastException, so a null column must be
		/// checked with IsCatalogNameNull first.
		/// </summary>
		protected internal string GetCatalogName()
		{
			var result = (string) this[FTablePackages.CatalogNameColumn];
			return result;
		}

		/// <summary>
		/// Writes straight through the DataRow indexer, so the DataTable's own change tracking and
		/// events apply.
		/// </summary>
		protected internal void SetCatalogName(string NewValue)
		{
			this[FTablePackages.CatalogNameColumn] = NewValue;
		}

		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				var result = GetSchemaName();
				return result;
			}
			set
			{
				SetSchemaName(value);
			}
		}

		/// <summary>
		/// Throws on a DBNull value in the same way as GetCatalogName. Check IsSchemaNameNull
		/// before reading.
		/// </summary>
		protected internal string GetSchemaName()
		{
			var result = (string) this[FTablePackages.SchemaNameColumn];
			return result;
		}

		protected internal void SetSchemaName(string NewValue)
		{
			this[FTablePackages.SchemaNameColumn] = NewValue;
		}

		[Browsable(false)]
		public string PackageName
		{
			get
			{
				var result = GetPackageName();
				return result;
			}
			set
			{
				SetPackageName(value);
			}
		}

		/// <summary>
		/// Throws on a DBNull value in the same way as GetCatalogName. Check IsPackageNameNull
		/// before reading.
		/// </summary>
		protected internal string GetPackageName()
		{
			var result = (string) this[FTablePackages.PackageNameColumn];
			return result;
		}

		protected internal void SetPackageName(string NewValue)
		{
			this[FTablePackages.PackageNameColumn] = NewValue;
		}
		/// <summary>
		/// Same static-constructor trigger as on the table types, so the unit is initialized even
		/// when a row type is touched first.
		/// </summary>
		static TPackagesRow()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
		}
	}

	/// <summary>
	/// Same pattern as TPackagesTable with two extra string columns, ProcedureName and
	/// ProcedureType, giving five columns at ordinals 0 to 4.
	/// </summary>
	[TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TPackageProceduresTable : DataTable
	{
		internal DataColumn FColumnCatalogName;
		internal DataColumn FColumnSchemaName;
		internal DataColumn FColumnPackageName;
		internal DataColumn FColumnProcedureName;
		internal DataColumn FColumnProcedureType;

		public TPackageProceduresTable()
		{
			TableName = "PackageProcedures";
			BeginInit();
			InitClass();
			EndInit();
		}

		/// <summary>
		/// Re-binds all five column fields after the base clone, so the clone's typed accessors use
		/// the clone's own columns.
		/// </summary>
		public override DataTable Clone()
		{
			var cln = base.Clone() as TPackageProceduresTable;
			cln.InitVariables();
			var result = cln;
			return result;
		}

		public TPackageProceduresRow NewPackageProceduresRow()
		{
			var result = NewRow() as TPackageProceduresRow;
			return result;
		}

		public void RemovePackageProceduresRow(TPackageProceduresRow Row)
		{
			Rows.Remove(Row);
		}

		public virtual IEnumerator GetEnumerator()
		{
			var result = Rows.GetEnumerator();
			return result;
		}

		public void AddPackageProceduresRow(TPackageProceduresRow Row)
		{
			Rows.Add(Row);
		}

		/// <summary>
		/// Assigns all five values to the detached row and only then adds it. An exception from any
		/// setter leaves the table unchanged.
		/// </summary>
		public void AddPackageProceduresRow(string CatalogName, string SchemaName, string PackageName, string ProcedureName, string ProcedureType)
		{
			var rowPackageProceduresRow = NewPackageProceduresRow();
			rowPackageProceduresRow.CatalogName = CatalogName;
			rowPackageProceduresRow.SchemaName = SchemaName;
			rowPackageProceduresRow.PackageName = PackageName;
			rowPackageProceduresRow.ProcedureName = ProcedureName;
			rowPackageProceduresRow.ProcedureType = ProcedureType;
			AddPackageProceduresRow(rowPackageProceduresRow);
		}

		protected override DataTable CreateInstance()
		{
			var result = new TPackageProceduresTable();
			return result;
		}

		protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
		{
			var result = new TPackageProceduresRow(Builder);
			return result;
		}

		protected override Type GetRowType()
		{
			var result = typeof(TPackageProceduresRow);
			return result;
		}

		/// <summary>
		/// An index outside 0 to Count - 1 makes Rows throw, so callers should bound loops by
		/// Count.
		/// </summary>
		protected TPackageProceduresRow GetItem(int Index)
		{
			var result = Rows[Index] as TPackageProceduresRow;
			return result;
		}

		protected int GetCount()
		{
			var result = Rows.Count;
			return result;
		}

		/// <summary>
		/// Adds the five string columns in a fixed order. The first three reuse the same resource
		/// captions as TPackagesTable.
		/// </summary>
		internal void InitClass()
		{
			FColumnCatalogName = new DataColumn("CatalogName", typeof(System.String));
			FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName");
			Columns.Add(FColumnCatalogName);
			FColumnSchemaName = new DataColumn("SchemaName", typeof(System.String));
			FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName");
			Columns.Add(FColumnSchemaName);
			FColumnPackageName = new DataColumn("PackageName", typeof(System.String));
			FColumnPackageName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPackageName");
			Columns.Add(FColumnPackageName);
			FColumnProcedureName = new DataColumn("ProcedureName", typeof(System.String));
			FColumnProcedureName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SProcedureName");
			Columns.Add(FColumnProcedureName);
			FColumnProcedureType = new DataColumn("ProcedureType", typeof(System.String));
			FColumnProcedureType.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SProcedureType");
			Columns.Add(FColumnProcedureType);
		}

		/// <summary>
		/// The five names here must match those used in InitClass, or the corresponding field
		/// becomes null.
		/// </summary>
		internal void InitVariables()
		{
			FColumnCatalogName = Columns["CatalogName"];
			FColumnSchemaName = Columns["SchemaName"];
			FColumnPackageName = Columns["PackageName"];
			FColumnProcedureName = Columns["ProcedureName"];
			FColumnProcedureType = Columns["ProcedureType"];
		}

		[Browsable(false)]
		public DataColumn CatalogNameColumn
		{
			get
			{
				var result = FColumnCatalogName;
				return result;
			}
		}

		[Browsable(false)]
		public DataColumn SchemaNameColumn
		{
			get
			{
				var result = FColumnSchemaName;
				return result;
			}
		}

		[Browsable(false)]
		public DataColumn PackageNameColumn
		{
			get
			{
				var result = FColumnPackageName;
				return result;
			}
		}

		[Browsable(false)]
		public DataColumn ProcedureNameColumn
		{
			get
			{
				var result = FColumnProcedureName;
				return result;
			}
		}

		[Browsable(false)]
		public DataColumn ProcedureTypeColumn
		{
			get
			{
				var result = FColumnProcedureType;
				return result;
			}
		}

		[Browsable(false)]
		public int Count
		{
			get
			{
				var result = GetCount();
				return result;
			}
		}

		[Browsable(false)]
		public TPackageProceduresRow this[int Index]
		{
			get
			{
				var result = GetItem(Index);
				return result;
			}
		}
		/// <summary>
		/// Runs the unit's static constructor ahead of first use, like the other three types.
		/// </summary>
		static TPackageProceduresTable()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
		}
	}

	[TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TPackageProceduresRow : DataRow
	{
		/// <summary>
		/// Owning table cached at construction; it supplies the five column objects used by every
		/// accessor below.
		/// </summary>
		internal TPackageProceduresTable FTablePackageProcedures;

		public TPackageProceduresRow(DataRowBuilder Builder) : base(Builder)
		{
			FTablePackageProcedures = Table as TPackageProceduresTable;
		}

		public bool IsCatalogNameNull()
		{
			var result = IsNull(FTablePackageProcedures.CatalogNameColumn);
			return result;
		}

		public void SetCatalogNameNull()
		{
			this[FTablePackageProcedures.CatalogNameColumn] = DBNull.Value;
		}

		public bool IsSchemaNameNull()
		{
			var result = IsNull(FTablePackageProcedures.SchemaNameColumn);
			return result;
		}

		public void SetSchemaNameNull()
		{
			this[FTablePackageProcedures.SchemaNameColumn] = DBNull.Value;
		}

		public bool IsPackageNameNull()
		{
			var result = IsNull(FTablePackageProcedures.PackageNameColumn);
			return result;
		}

		public void SetPackageNameNull()
		{
			this[FTablePackageProcedures.PackageNameColumn] = DBNull.Value;
		}

		/// <summary>
		/// Check this before reading ProcedureName, whose getter cannot cast DBNull.Value to
		/// string.
		/// </summary>
		public bool IsProcedureNameNull()
		{
			var result = IsNull(FTablePackageProcedures.ProcedureNameColumn);
			return result;
		}

		public void SetProcedureNameNull()
		{
			this[FTablePackageProcedures.ProcedureNameColumn] = DBNull.Value;
		}

		/// <summary>
		/// Check this before reading ProcedureType, whose getter cannot cast DBNull.Value to
		/// string.
		/// </summary>
		public bool IsProcedureTypeNull()
		{
			var result = IsNull(FTablePackageProcedures.ProcedureTypeColumn);
			return result;
		}

		public void SetProcedureTypeNull()
		{
			this[FTablePackageProcedures.ProcedureTypeColumn] = DBNull.Value;
		}

		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				var result = GetCatalogName();
				return result;
			}
			set
			{
				SetCatalogName(value);
			}
		}

		protected internal string GetCatalogName()
		{
			var result = (string) this[FTablePackageProcedures.CatalogNameColumn];
			return result;
		}

		protected internal void SetCatalogName(string NewValue)
		{
			this[FTablePackageProcedures.CatalogNameColumn] = NewValue;
		}

		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				var result = GetSchemaName();
				return result;
			}
			set
			{
				SetSchemaName(value);
			}
		}

		protected internal string GetSchemaName()
		{
			var result = (string) this[FTablePackageProcedures.SchemaNameColumn];
			return result;
		}

		protected internal void SetSchemaName(string NewValue)
		{
			this[FTablePackageProcedures.SchemaNameColumn] = NewValue;
		}

		[Browsable(false)]
		public string PackageName
		{
			get
			{
				var result = GetPackageName();
				return result;
			}
			set
			{
				SetPackageName(value);
			}
		}

		protected internal string GetPackageName()
		{
			var result = (string) this[FTablePackageProcedures.PackageNameColumn];
			return result;
		}

		protected internal void SetPackageName(string NewValue)
		{
			this[FTablePackageProcedures.PackageNameColumn] = NewValue;
		}

		[Browsable(false)]
		public string ProcedureName
		{
			get
			{
				var result = GetProcedureName();
				return result;
			}
			set
			{
				SetProcedureName(value);
			}
		}

		/// <summary>
		/// Unchecked cast: a DBNull value throws InvalidCastException rather than returning null.
		/// </summary>
		protected internal string GetProcedureName()
		{
			var result = (string) this[FTablePackageProcedures.ProcedureNameColumn];
			return result;
		}

		protected internal void SetProcedureName(string NewValue)
		{
			this[FTablePackageProcedures.ProcedureNameColumn] = NewValue;
		}

		[Browsable(false)]
		public string ProcedureType
		{
			get
			{
				var result = GetProcedureType();
				return result;
			}
			set
			{
				SetProcedureType(value);
			}
		}

		/// <summary>
		/// Same unchecked cast as the other getters. A row added with SetProcedureTypeNull throws
		/// here.
		/// </summary>
		protected internal string GetProcedureType()
		{
			var result = (string) this[FTablePackageProcedures.ProcedureTypeColumn];
			return result;
		}

		/// <summary>
		/// Writing through the indexer enforces the column's string type. SetProcedureTypeNull is
		/// the way to clear the value.
		/// </summary>
		protected internal void SetProcedureType(string NewValue)
		{
			this[FTablePackageProcedures.ProcedureTypeColumn] = NewValue;
		}
		/// <summary>
		/// Static trigger matching the other types, so whichever of the four types is used first,
		/// the unit type's static constructor still runs.
		/// </summary>
		static TPackageProceduresRow()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
		}
	}
}
