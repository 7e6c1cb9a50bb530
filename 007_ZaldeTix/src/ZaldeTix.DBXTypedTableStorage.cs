/*
 * Declares typed views over metadata tables, one class per collection, each passing all storage
 * work to a wrapped TDBXTableStorage. Each named property calls a virtual getter or setter that
 * reads or writes the string at a fixed ordinal, so a subclass can override the access. The
 * parameterless constructors create a TDataTableStorage with their collection index and name and
 * then assign the matching column descriptors. The other constructors wrap a table that already
 * exists, and that table's columns must follow the same ordinal layout.
 */
using System.ComponentModel;
#pragma warning disable 1591

namespace ZaldeTix {
using Elrevia.Delphi;
using ZaldeTix.Units;

#region DBXTypedTableStorage.pas

[TUnitName("ZaldeTix.DBXTypedTableStorage")]
public class TDBXCatalogsTableStorage : TDBXDelegateTableStorage {
	/// <summary>
	/// The collection index is 2 and the name is "Catalogs". The column list comes from
	/// TDBXMetaDataCollectionColumns.
	/// </summary>
	public TDBXCatalogsTableStorage() : base(new TDataTableStorage(2, "Catalogs")) {
		this.Columns = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
	}
	public TDBXCatalogsTableStorage(TDBXTableStorage Table) : base(Table) {}
	
	// Catalog Functions
	protected internal virtual string GetCatalogName() {
		// Ordinal 0 holds the catalog name. It must match the position of that column in
		// CreateCatalogsColumns.
		return GetString(0);
	}
	protected internal virtual void SetCatalogName(string Value) {
		SetString(0, Value);
	}
	
	/// <summary>
	/// Browsable(false) hides the property from design-time property grids. Code can still get and
	/// set it.
	/// </summary>
	[Browsable(false)]
	public string CatalogName {
		get { return GetCatalogName(); }
		set { SetCatalogName(value); }
	}

	static TDBXCatalogsTableStorage() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXTypedTableStorage).TypeHandle);
	}
}

[TUnitName("ZaldeTix.DBXTypedTableStorage")]
public class TDBXColumnConstraintsTableStorage : TDBXDelegateTableStorage {
	/// <summary>
	/// The collection index is 8 and the name is "ColumnConstraints".
	/// </summary>
	public TDBXColumnConstraintsTableStorage() : base(new TDataTableStorage(8, "ColumnConstraints")) {
		this.Columns = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
	}
	public TDBXColumnConstraintsTableStorage(TDBXTableStorage Table) : base(Table) {}
	
	// ColumnConstraint Functions
	protected internal virtual string GetCatalogName() {
		// The ordinals 0 to 4 run catalog, schema, table, constraint and column. Each accessor
		// pair below relies on that fixed order.
		return GetString(0);
	}
	protected internal virtual void SetCatalogName(string Value) {
		SetString(0, Value);
	}
	
	protected internal virtual string GetSchemaName() {
		return GetString(1);
	}
	protected internal virtual void SetSchemaName(string Value) {
		SetString(1, Value);
	}
	
	protected internal virtual string GetTableName() {
		return GetString(2);
	}
	protected internal virtual void SetTableName(string Value) {
		SetString(2, Value);
	}
	
	protected internal virtual string GetConstraintName() {
		return GetString(3);
	}
	protected internal virtual void SetConstraintName(string Value) {
		SetString(3, Value);
	}

	protected internal virtual string GetColumnName() {
		return GetString(4);
	}
	protected internal virtual void SetColumnName(string Value) {
		SetString(4, Value);
	}
	
	[Browsable(false)]
	public string CatalogName {
		get { return GetCatalogName(); }
		set { SetCatalogName(value); }
	}

	[Browsable(false)]
	public string SchemaName {
		get { return GetSchemaName(); }
		set { SetSchemaName(value); }
	}

	[Browsable(false)]
	public string TableName {
		get { return GetTableName(); }
		set { SetTableName(value); }
	}

	[Browsable(false)]
	public string ConstraintName {
		get { return GetConstraintName(); }
		set { SetConstraintName(value); }
	}

	[Browsable(false)]
	public string ColumnName {
		get { return GetColumnName(); }
		set { SetColumnName(value); }
	}

	static TDBXColumnConstraintsTableStorage() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXTypedTableStorage).TypeHandle);
	}
}

#endregion DBXTypedTableStorage.pas

} // ZaldeTix

#pragma warning restore 1591
