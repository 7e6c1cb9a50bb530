/*
 * Typed views over metadata tables: each class wraps a TDBXTable through TDBXDelegateTable and
 * gives fixed column ordinals names and types for one collection, from procedure parameters to
 * views. A caller either builds a fresh table or hands in an existing one. For a fresh table, the
 * parameterless constructor gets storage from TDBXTableFactory, names it, and installs the
 * matching column set from TDBXMetaDataCollectionColumns. Each public property forwards to a
 * protected internal Get/Set or Is/Set pair. That pair reads or writes one ordinal through the
 * inherited indexer as a string, Int32 or boolean, so the ordinals must match the wrapped table's
 * column order.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Data.Common;
using ZaldeTix;
using ZaldeTix.Units;
namespace ZaldeTix { 
	/// <summary>
	/// The unit name attribute ties this class to the ZaldeTix.DBXTypedTableStorage unit, whose
	/// class constructor the static constructor below triggers.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXProcedureParametersTableStorage : TDBXDelegateTable { 
		/// <summary>
		/// Builds a self-contained table in three ordered steps: factory storage, then the
		/// ProcedureParameters name on FTable, then the column set. The name assignment runs after
		/// base.Table is set, so it lands on whatever FTable holds once that assignment has
		/// finished. The accessors below reach ordinals 0 to 14, so they rely on the column set
		/// from CreateProcedureParametersColumns having at least fifteen columns in the order they
		/// assume.
		/// </summary>
		public TDBXProcedureParametersTableStorage() { 
			base.Table = TDBXTableFactory.CreateDBXTable(); 
			FTable.DBXTableName = @"ProcedureParameters";
			base.Columns = TDBXMetaDataCollectionColumns.CreateProcedureParametersColumns(); 
		} 
		/// <summary>
		/// Wraps a table the caller already owns without renaming it or assigning Columns, so the
		/// caller is responsible for its shape. Ordinals 0 to 14 used below must line up with that
		/// table's columns, or each read and write reaches a different field than its name says.
		/// The [In] attribute only guides interop marshaling and changes nothing for managed
		/// callers.
		/// </summary>
		public TDBXProcedureParametersTableStorage([System.Runtime.InteropServices.In]TDBXTable TableStore) : base(){ 
			base.Table = TableStore; 
		} 
		/// <summary>
		/// Ordinal 0 is read as a string through the inherited indexer. The default assigned first
		/// is always replaced before return, so the result is whatever AsString yields for that
		/// column.
		/// </summary>
		protected internal string GetCatalogName() { 
			string result = default(string); 
			result = this[0].AsString; 
			return result; 
		} 
		/// <summary>
		/// Writes the catalog name straight into ordinal 0 with no checks, so null or empty strings
		/// are passed on as given.
		/// </summary>
		protected internal void SetCatalogName([System.Runtime.InteropServices.In]string Value) { 
			this[0].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 1 holds the schema name; it follows the catalog at 0 here and in every class of
		/// this file that has both.
		/// </summary>
		protected internal string GetSchemaName() { 
			string result = default(string); 
			result = this[1].AsString; 
			return result; 
		} 
		protected internal void SetSchemaName([System.Runtime.InteropServices.In]string Value) { 
			this[1].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 2 holds the procedure name, the last of the three naming columns that precede
		/// the parameter-specific ones.
		/// </summary>
		protected internal string GetProcedureName() { 
			string result = default(string); 
			result = this[2].AsString; 
			return result; 
		} 
		protected internal void SetProcedureName([System.Runtime.InteropServices.In]string Value) { 
			this[2].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 3 is the parameter name, the first column this class has that the
		/// procedure-level classes do not.
		/// </summary>
		protected internal string GetParameterName() { 
			string result = default(string); 
			result = this[3].AsString; 
			return result; 
		} 
		protected internal void SetParameterName([System.Runtime.InteropServices.In]string Value) { 
			this[3].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 4 is read as a plain string; no set of allowed mode values is enforced here.
		/// </summary>
		protected internal string GetParameterMode() { 
			string result = default(string); 
			result = this[4].AsString; 
			return result; 
		} 
		protected internal void SetParameterMode([System.Runtime.InteropServices.In]string Value) { 
			this[4].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 5 is the last string column; from ordinal 6 on, the readers switch to typed
		/// access.
		/// </summary>
		protected internal string GetTypeName() { 
			string result = default(string); 
			result = this[5].AsString; 
			return result; 
		} 
		protected internal void SetTypeName([System.Runtime.InteropServices.In]string Value) { 
			this[5].AsString = Value; 
		} 
		/// <summary>
		/// Ordinals 6 to 8 use Int32 access: precision at 6, scale at 7, column ordinal at 8. The
		/// value stored at ordinal 8 is data kept in the row and is separate from the index 8 used
		/// to reach it.
		/// </summary>
		protected internal int GetPrecision() { 
			int result = default(int); 
			result = this[6].AsInt32; 
			return result; 
		} 
		protected internal void SetPrecision([System.Runtime.InteropServices.In]int Value) { 
			this[6].AsInt32 = Value; 
		} 
		/// <summary>
		/// Scale shares the Int32 access of precision; the two are kept in separate columns, 7 and
		/// 6.
		/// </summary>
		protected internal int GetScale() { 
			int result = default(int); 
			result = this[7].AsInt32; 
			return result; 
		} 
		protected internal void SetScale([System.Runtime.InteropServices.In]int Value) { 
			this[7].AsInt32 = Value; 
		} 
		protected internal int GetColumnOrdinal() { 
			int result = default(int); 
			result = this[8].AsInt32; 
			return result; 
		} 
		protected internal void SetColumnOrdinal([System.Runtime.InteropServices.In]int Value) { 
			this[8].AsInt32 = Value; 
		} 
		/// <summary>
		/// Ordinal 9 is boolean. Boolean readers in this class are named with Is, while their
		/// writers keep the Set prefix.
		/// </summary>
		protected internal bool IsNullable() { 
			bool result = default(bool); 
			result = this[9].AsBoolean; 
			return result; 
		} 
		protected internal void SetNullable([System.Runtime.InteropServices.In]bool Value) { 
			this[9].AsBoolean = Value; 
		} 
		/// <summary>
		/// Ordinal 10 is Int32 between two boolean runs (9, and 11 to 14), so each accessor's type
		/// follows its own ordinal rather than a block layout. Changing AsInt32 here to AsBoolean
		/// would read the data type code as a flag.
		/// </summary>
		protected internal int GetDbxDataType() { 
			int result = default(int); 
			result = this[10].AsInt32; 
			return result; 
		} 
		protected internal void SetDbxDataType([System.Runtime.InteropServices.In]int Value) { 
			this[10].AsInt32 = Value; 
		} 
		/// <summary>
		/// Ordinals 11 to 14 are the closing run of booleans: fixed length, unicode, long and
		/// unsigned, in that order.
		/// </summary>
		protected internal bool IsFixedLength() { 
			bool result = default(bool); 
			result = this[11].AsBoolean; 
			return result; 
		} 
		protected internal void SetFixedLength([System.Runtime.InteropServices.In]bool Value) { 
			this[11].AsBoolean = Value; 
		} 
		protected internal bool IsUnicode() { 
			bool result = default(bool); 
			result = this[12].AsBoolean; 
			return result; 
		} 
		protected internal void SetUnicode([System.Runtime.InteropServices.In]bool Value) { 
			this[12].AsBoolean = Value; 
		} 
		/// <summary>
		/// Ordinal 13 backs the Long property; the name refers to the column, not to the 64-bit C#
		/// type.
		/// </summary>
		protected internal bool IsLong() { 
			bool result = default(bool); 
			result = this[13].AsBoolean; 
			return result; 
		} 
		protected internal void SetLong([System.Runtime.InteropServices.In]bool Value) { 
			this[13].AsBoolean = Value; 
		} 
		/// <summary>
		/// Ordinal 14 is the highest ordinal this class touches.
		/// </summary>
		protected internal bool IsUnsigned() { 
			bool result = default(bool); 
			result = this[14].AsBoolean; 
			return result; 
		} 
		protected internal void SetUnsigned([System.Runtime.InteropServices.In]bool Value) { 
			this[14].AsBoolean = Value; 
		} 
		/// <summary>
		/// Each property below forwards to its accessor pair with no caching, so every get goes
		/// through the indexer again and every set writes at once. Browsable(false) keeps them out
		/// of design-time property grids.
		/// </summary>
		[Browsable(false)]
		public string CatalogName { 
			get { 
				string result = default(string); 
				result = GetCatalogName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetCatalogName(value); 
			} 
		} 
		[Browsable(false)]
		public string SchemaName { 
			get { 
				string result = default(string); 
				result = GetSchemaName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetSchemaName(value); 
			} 
		} 
		[Browsable(false)]
		public string ProcedureName { 
			get { 
				string result = default(string); 
				result = GetProcedureName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetProcedureName(value); 
			} 
		} 
		[Browsable(false)]
		public string ParameterName { 
			get { 
				string result = default(string); 
				result = GetParameterName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetParameterName(value); 
			} 
		} 
		[Browsable(false)]
		public string ParameterMode { 
			get { 
				string result = default(string); 
				result = GetParameterMode(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetParameterMode(value); 
			} 
		} 
		[Browsable(false)]
		public string TypeName { 
			get { 
				string result = default(string); 
				result = GetTypeName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetTypeName(value); 
			} 
		} 
		/// <summary>
		/// Precision, Scale, ColumnOrdinal and DbxDataType expose Int32 columns; the others in this
		/// class are strings or booleans.
		/// </summary>
		[Browsable(false)]
		public int Precision { 
			get { 
				int result = default(int); 
				result = GetPrecision(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetPrecision(value); 
			} 
		} 
		[Browsable(false)]
		public int Scale { 
			get { 
				int result = default(int); 
				result = GetScale(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetScale(value); 
			} 
		} 
		[Browsable(false)]
		public int ColumnOrdinal { 
			get { 
				int result = default(int); 
				result = GetColumnOrdinal(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetColumnOrdinal(value); 
			} 
		} 
		/// <summary>
		/// Nullable, FixedLength, Unicode, Long and Unsigned get their values from the Is readers
		/// rather than from Get methods.
		/// </summary>
		[Browsable(false)]
		public bool Nullable { 
			get { 
				bool result = default(bool); 
				result = IsNullable(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetNullable(value); 
			} 
		} 
		/// <summary>
		/// DbxDataType returns the raw integer code from ordinal 10 without mapping it to any
		/// enumeration.
		/// </summary>
		[Browsable(false)]
		public int DbxDataType { 
			get { 
				int result = default(int); 
				result = GetDbxDataType(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetDbxDataType(value); 
			} 
		} 
		[Browsable(false)]
		public bool FixedLength { 
			get { 
				bool result = default(bool); 
				result = IsFixedLength(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetFixedLength(value); 
			} 
		} 
		[Browsable(false)]
		public bool Unicode { 
			get { 
				bool result = default(bool); 
				result = IsUnicode(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetUnicode(value); 
			} 
		} 
		[Browsable(false)]
		public bool Long { 
			get { 
				bool result = default(bool); 
				result = IsLong(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetLong(value); 
			} 
		} 
		[Browsable(false)]
		public bool Unsigned { 
			get { 
				bool result = default(bool); 
				result = IsUnsigned(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetUnsigned(value); 
			} 
		} 
		static TDBXProcedureParametersTableStorage() { 
			// Forces the class constructor of the unit type
			// ZaldeTix.Units.DBXTypedTableStorage to run before this class is first used, so
			// that type's static setup is complete before any instance exists. Every wrapper in
			// this file repeats this call, and removing it would leave that setup to whenever the
			// unit type happens to be touched first.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle); 
		} 
	} 
	/// <summary>
	/// Typed view over ProcedureSources, with six string columns at ordinals 0 to 5: catalog,
	/// schema, procedure name, procedure type, definition and external definition. Ordinals 0 to 2
	/// match the parameters class, but later positions differ. Wrapping a parameters table in this
	/// class would return the parameter mode from ordinal 4 as Definition.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXProcedureSourcesTableStorage : TDBXDelegateTable { 
		/// <summary>
		/// Same three steps as the other parameterless constructors, with the ProcedureSources name
		/// and column set.
		/// </summary>
		public TDBXProcedureSourcesTableStorage() { 
			base.Table = TDBXTableFactory.CreateDBXTable(); 
			FTable.DBXTableName = @"ProcedureSources";
			base.Columns = TDBXMetaDataCollectionColumns.CreateProcedureSourcesColumns(); 
		} 
		/// <summary>
		/// The caller's table must carry these six string columns at ordinals 0 to 5, because
		/// nothing is renamed or reshaped here.
		/// </summary>
		public TDBXProcedureSourcesTableStorage([System.Runtime.InteropServices.In]TDBXTable TableStore) : base(){ 
			base.Table = TableStore; 
		} 
		protected internal string GetCatalogName() { 
			string result = default(string); 
			result = this[0].AsString; 
			return result; 
		} 
		protected internal void SetCatalogName([System.Runtime.InteropServices.In]string Value) { 
			this[0].AsString = Value; 
		} 
		protected internal string GetSchemaName() { 
			string result = default(string); 
			result = this[1].AsString; 
			return result; 
		} 
		protected internal void SetSchemaName([System.Runtime.InteropServices.In]string Value) { 
			this[1].AsString = Value; 
		} 
		protected internal string GetProcedureName() { 
			string result = default(string); 
			result = this[2].AsString; 
			return result; 
		} 
		protected internal void SetProcedureName([System.Runtime.InteropServices.In]string Value) { 
			this[2].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 3 is the procedure type, at the same position it has in
		/// TDBXProceduresTableStorage.
		/// </summary>
		protected internal string GetProcedureType() { 
			string result = default(string); 
			result = this[3].AsString; 
			return result; 
		} 
		protected internal void SetProcedureType([System.Runtime.InteropServices.In]string Value) { 
			this[3].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 4 is the definition. In TDBXViewsTableStorage the definition sits at ordinal 3,
		/// so the two readers are not interchangeable.
		/// </summary>
		protected internal string GetDefinition() { 
			string result = default(string); 
			result = this[4].AsString; 
			return result; 
		} 
		protected internal void SetDefinition([System.Runtime.InteropServices.In]string Value) { 
			this[4].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 5 is the last column this class reads or writes.
		/// </summary>
		protected internal string GetExternalDefinition() { 
			string result = default(string); 
			result = this[5].AsString; 
			return result; 
		} 
		protected internal void SetExternalDefinition([System.Runtime.InteropServices.In]string Value) { 
			this[5].AsString = Value; 
		} 
		/// <summary>
		/// These properties forward one to one to the accessors above, like those of the other
		/// classes here.
		/// </summary>
		[Browsable(false)]
		public string CatalogName { 
			get { 
				string result = default(string); 
				result = GetCatalogName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetCatalogName(value); 
			} 
		} 
		[Browsable(false)]
		public string SchemaName { 
			get { 
				string result = default(string); 
				result = GetSchemaName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetSchemaName(value); 
			} 
		} 
		[Browsable(false)]
		public string ProcedureName { 
			get { 
				string result = default(string); 
				result = GetProcedureName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetProcedureName(value); 
			} 
		} 
		[Browsable(false)]
		public string ProcedureType { 
			get { 
				string result = default(string); 
				result = GetProcedureType(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetProcedureType(value); 
			} 
		} 
		[Browsable(false)]
		public string Definition { 
			get { 
				string result = default(string); 
				result = GetDefinition(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetDefinition(value); 
			} 
		} 
		[Browsable(false)]
		public string ExternalDefinition { 
			get { 
				string result = default(string); 
				result = GetExternalDefinition(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetExternalDefinition(value); 
			} 
		} 
		/// <summary>
		/// Runs the same unit class constructor as every other class here, so using any one of them
		/// prepares the shared unit state.
		/// </summary>
		static TDBXProcedureSourcesTableStorage() { 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle); 
		} 
	} 
	/// <summary>
	/// Typed view over Procedures, with four string columns at ordinals 0 to 3. These are the same
	/// ordinals and names as the first four columns of TDBXProcedureSourcesTableStorage, without
	/// the definition columns.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXProceduresTableStorage : TDBXDelegateTable { 
		/// <summary>
		/// Creates and names a Procedures table and installs the column set from
		/// CreateProceduresColumns.
		/// </summary>
		public TDBXProceduresTableStorage() { 
			base.Table = TDBXTableFactory.CreateDBXTable(); 
			FTable.DBXTableName = @"Procedures";
			base.Columns = TDBXMetaDataCollectionColumns.CreateProceduresColumns(); 
		} 
		/// <summary>
		/// Uses the given table as is; only ordinals 0 to 3 are read or written through this
		/// wrapper.
		/// </summary>
		public TDBXProceduresTableStorage([System.Runtime.InteropServices.In]TDBXTable TableStore) : base(){ 
			base.Table = TableStore; 
		} 
		protected internal string GetCatalogName() { 
			string result = default(string); 
			result = this[0].AsString; 
			return result; 
		} 
		protected internal void SetCatalogName([System.Runtime.InteropServices.In]string Value) { 
			this[0].AsString = Value; 
		} 
		protected internal string GetSchemaName() { 
			string result = default(string); 
			result = this[1].AsString; 
			return result; 
		} 
		protected internal void SetSchemaName([System.Runtime.InteropServices.In]string Value) { 
			this[1].AsString = Value; 
		} 
		protected internal string GetProcedureName() { 
			string result = default(string); 
			result = this[2].AsString; 
			return result; 
		} 
		protected internal void SetProcedureName([System.Runtime.InteropServices.In]string Value) { 
			this[2].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 3 holds the procedure type as an unchecked string.
		/// </summary>
		protected internal string GetProcedureType() { 
			string result = default(string); 
			result = this[3].AsString; 
			return result; 
		} 
		protected internal void SetProcedureType([System.Runtime.InteropServices.In]string Value) { 
			this[3].AsString = Value; 
		} 
		[Browsable(false)]
		public string CatalogName { 
			get { 
				string result = default(string); 
				result = GetCatalogName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetCatalogName(value); 
			} 
		} 
		[Browsable(false)]
		public string SchemaName { 
			get { 
				string result = default(string); 
				result = GetSchemaName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetSchemaName(value); 
			} 
		} 
		[Browsable(false)]
		public string ProcedureName { 
			get { 
				string result = default(string); 
				result = GetProcedureName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetProcedureName(value); 
			} 
		} 
		[Browsable(false)]
		public string ProcedureType { 
			get { 
				string result = default(string); 
				result = GetProcedureType(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetProcedureType(value); 
			} 
		} 
		/// <summary>
		/// Ensures the unit type is initialised before the first use of this class.
		/// </summary>
		static TDBXProceduresTableStorage() { 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle); 
		} 
	} 
	/// <summary>
	/// Typed view over ReservedWords, with a single string column at ordinal 0.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXReservedWordsTableStorage : TDBXDelegateTable { 
		/// <summary>
		/// Creates a ReservedWords table with the column set from CreateReservedWordsColumns.
		/// </summary>
		public TDBXReservedWordsTableStorage() { 
			base.Table = TDBXTableFactory.CreateDBXTable(); 
			FTable.DBXTableName = @"ReservedWords";
			base.Columns = TDBXMetaDataCollectionColumns.CreateReservedWordsColumns(); 
		} 
		/// <summary>
		/// Any supplied table is used as is, and only its ordinal 0 is accessed.
		/// </summary>
		public TDBXReservedWordsTableStorage([System.Runtime.InteropServices.In]TDBXTable TableStore) : base(){ 
			base.Table = TableStore; 
		} 
		/// <summary>
		/// Reads ordinal 0 as a string. No case folding or trimming is applied in either direction.
		/// </summary>
		protected internal string GetReservedWord() { 
			string result = default(string); 
			result = this[0].AsString; 
			return result; 
		} 
		protected internal void SetReservedWord([System.Runtime.InteropServices.In]string Value) { 
			this[0].AsString = Value; 
		} 
		[Browsable(false)]
		public string ReservedWord { 
			get { 
				string result = default(string); 
				result = GetReservedWord(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetReservedWord(value); 
			} 
		} 
		static TDBXReservedWordsTableStorage() { 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle); 
		} 
	} 
	/// <summary>
	/// Typed view over Roles, with one string column at ordinal 0 holding the role name.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXRolesTableStorage : TDBXDelegateTable { 
		/// <summary>
		/// Creates a Roles table and installs the column set from CreateRolesColumns.
		/// </summary>
		public TDBXRolesTableStorage() { 
			base.Table = TDBXTableFactory.CreateDBXTable(); 
			FTable.DBXTableName = @"Roles";
			base.Columns = TDBXMetaDataCollectionColumns.CreateRolesColumns(); 
		} 
		public TDBXRolesTableStorage([System.Runtime.InteropServices.In]TDBXTable TableStore) : base(){ 
			base.Table = TableStore; 
		} 
		/// <summary>
		/// Ordinal 0 is the only column this class reaches.
		/// </summary>
		protected internal string GetRoleName() { 
			string result = default(string); 
			result = this[0].AsString; 
			return result; 
		} 
		protected internal void SetRoleName([System.Runtime.InteropServices.In]string Value) { 
			this[0].AsString = Value; 
		} 
		[Browsable(false)]
		public string RoleName { 
			get { 
				string result = default(string); 
				result = GetRoleName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetRoleName(value); 
			} 
		} 
		static TDBXRolesTableStorage() { 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle); 
		} 
	} 
	/// <summary>
	/// Typed view over Schemas, with the catalog name at ordinal 0 and the schema name at ordinal
	/// 1.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXSchemasTableStorage : TDBXDelegateTable { 
		/// <summary>
		/// Creates a Schemas table with the column set from CreateSchemasColumns.
		/// </summary>
		public TDBXSchemasTableStorage() { 
			base.Table = TDBXTableFactory.CreateDBXTable(); 
			FTable.DBXTableName = @"Schemas";
			base.Columns = TDBXMetaDataCollectionColumns.CreateSchemasColumns(); 
		} 
		/// <summary>
		/// The supplied table must carry catalog and schema at ordinals 0 and 1 for these accessors
		/// to map correctly.
		/// </summary>
		public TDBXSchemasTableStorage([System.Runtime.InteropServices.In]TDBXTable TableStore) : base(){ 
			base.Table = TableStore; 
		} 
		protected internal string GetCatalogName() { 
			string result = default(string); 
			result = this[0].AsString; 
			return result; 
		} 
		protected internal void SetCatalogName([System.Runtime.InteropServices.In]string Value) { 
			this[0].AsString = Value; 
		} 
		protected internal string GetSchemaName() { 
			string result = default(string); 
			result = this[1].AsString; 
			return result; 
		} 
		protected internal void SetSchemaName([System.Runtime.InteropServices.In]string Value) { 
			this[1].AsString = Value; 
		} 
		[Browsable(false)]
		public string CatalogName { 
			get { 
				string result = default(string); 
				result = GetCatalogName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetCatalogName(value); 
			} 
		} 
		[Browsable(false)]
		public string SchemaName { 
			get { 
				string result = default(string); 
				result = GetSchemaName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetSchemaName(value); 
			} 
		} 
		static TDBXSchemasTableStorage() { 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle); 
		} 
	} 
	/// <summary>
	/// Typed view over Synonyms, with six string columns. Ordinals 0 to 2 name the synonym itself
	/// (catalog, schema, synonym), and ordinals 3 to 5 name the table it points to (catalog,
	/// schema, table).
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXSynonymsTableStorage : TDBXDelegateTable { 
		/// <summary>
		/// Creates a Synonyms table with the column set from CreateSynonymsColumns.
		/// </summary>
		public TDBXSynonymsTableStorage() { 
			base.Table = TDBXTableFactory.CreateDBXTable(); 
			FTable.DBXTableName = @"Synonyms";
			base.Columns = TDBXMetaDataCollectionColumns.CreateSynonymsColumns(); 
		} 
		/// <summary>
		/// Wraps an existing table; its ordinals 0 to 5 must follow the synonym-then-target order
		/// above.
		/// </summary>
		public TDBXSynonymsTableStorage([System.Runtime.InteropServices.In]TDBXTable TableStore) : base(){ 
			base.Table = TableStore; 
		} 
		protected internal string GetCatalogName() { 
			string result = default(string); 
			result = this[0].AsString; 
			return result; 
		} 
		protected internal void SetCatalogName([System.Runtime.InteropServices.In]string Value) { 
			this[0].AsString = Value; 
		} 
		protected internal string GetSchemaName() { 
			string result = default(string); 
			result = this[1].AsString; 
			return result; 
		} 
		protected internal void SetSchemaName([System.Runtime.InteropServices.In]string Value) { 
			this[1].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 2 is the synonym's own name, kept apart from the target table name at 5.
		/// </summary>
		protected internal string GetSynonymName() { 
			string result = default(string); 
			result = this[2].AsString; 
			return result; 
		} 
		protected internal void SetSynonymName([System.Runtime.InteropServices.In]string Value) { 
			this[2].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 3 is the target's catalog, distinct from the synonym's own CatalogName at
		/// ordinal 0; mixing the two would attribute the synonym to the wrong catalog.
		/// </summary>
		protected internal string GetTableCatalogName() { 
			string result = default(string); 
			result = this[3].AsString; 
			return result; 
		} 
		protected internal void SetTableCatalogName([System.Runtime.InteropServices.In]string Value) { 
			this[3].AsString = Value; 
		} 
		protected internal string GetTableSchemaName() { 
			string result = default(string); 
			result = this[4].AsString; 
			return result; 
		} 
		protected internal void SetTableSchemaName([System.Runtime.InteropServices.In]string Value) { 
			this[4].AsString = Value; 
		} 
		/// <summary>
		/// In this class TableName is at ordinal 5, while TDBXTablesTableStorage keeps TableName at
		/// ordinal 2. The shared name does not imply a shared position.
		/// </summary>
		protected internal string GetTableName() { 
			string result = default(string); 
			result = this[5].AsString; 
			return result; 
		} 
		protected internal void SetTableName([System.Runtime.InteropServices.In]string Value) { 
			this[5].AsString = Value; 
		} 
		[Browsable(false)]
		public string CatalogName { 
			get { 
				string result = default(string); 
				result = GetCatalogName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetCatalogName(value); 
			} 
		} 
		[Browsable(false)]
		public string SchemaName { 
			get { 
				string result = default(string); 
				result = GetSchemaName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetSchemaName(value); 
			} 
		} 
		[Browsable(false)]
		public string SynonymName { 
			get { 
				string result = default(string); 
				result = GetSynonymName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetSynonymName(value); 
			} 
		} 
		/// <summary>
		/// TableCatalogName, TableSchemaName and TableName describe the referenced table, not the
		/// synonym.
		/// </summary>
		[Browsable(false)]
		public string TableCatalogName { 
			get { 
				string result = default(string); 
				result = GetTableCatalogName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetTableCatalogName(value); 
			} 
		} 
		[Browsable(false)]
		public string TableSchemaName { 
			get { 
				string result = default(string); 
				result = GetTableSchemaName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetTableSchemaName(value); 
			} 
		} 
		[Browsable(false)]
		public string TableName { 
			get { 
				string result = default(string); 
				result = GetTableName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetTableName(value); 
			} 
		} 
		static TDBXSynonymsTableStorage() { 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle); 
		} 
	} 
	/// <summary>
	/// Typed view over Tables, with four string columns: catalog 0, schema 1, table name 2 and
	/// table type 3.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXTablesTableStorage : TDBXDelegateTable { 
		/// <summary>
		/// Creates a Tables table and installs the column set from CreateTablesColumns.
		/// </summary>
		public TDBXTablesTableStorage() { 
			base.Table = TDBXTableFactory.CreateDBXTable(); 
			FTable.DBXTableName = @"Tables";
			base.Columns = TDBXMetaDataCollectionColumns.CreateTablesColumns(); 
		} 
		/// <summary>
		/// The supplied table is used as is, and only ordinals 0 to 3 are accessed.
		/// </summary>
		public TDBXTablesTableStorage([System.Runtime.InteropServices.In]TDBXTable TableStore) : base(){ 
			base.Table = TableStore; 
		} 
		protected internal string GetCatalogName() { 
			string result = default(string); 
			result = this[0].AsString; 
			return result; 
		} 
		protected internal void SetCatalogName([System.Runtime.InteropServices.In]string Value) { 
			this[0].AsString = Value; 
		} 
		protected internal string GetSchemaName() { 
			string result = default(string); 
			result = this[1].AsString; 
			return result; 
		} 
		protected internal void SetSchemaName([System.Runtime.InteropServices.In]string Value) { 
			this[1].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 2 here is the table's own name.
		/// </summary>
		protected internal string GetTableName() { 
			string result = default(string); 
			result = this[2].AsString; 
			return result; 
		} 
		protected internal void SetTableName([System.Runtime.InteropServices.In]string Value) { 
			this[2].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 3 holds the table type as an unchecked string, matching the procedure-type
		/// position in the procedure classes.
		/// </summary>
		protected internal string GetTableType() { 
			string result = default(string); 
			result = this[3].AsString; 
			return result; 
		} 
		protected internal void SetTableType([System.Runtime.InteropServices.In]string Value) { 
			this[3].AsString = Value; 
		} 
		[Browsable(false)]
		public string CatalogName { 
			get { 
				string result = default(string); 
				result = GetCatalogName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetCatalogName(value); 
			} 
		} 
		[Browsable(false)]
		public string SchemaName { 
			get { 
				string result = default(string); 
				result = GetSchemaName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetSchemaName(value); 
			} 
		} 
		[Browsable(false)]
		public string TableName { 
			get { 
				string result = default(string); 
				result = GetTableName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetTableName(value); 
			} 
		} 
		[Browsable(false)]
		public string TableType { 
			get { 
				string result = default(string); 
				result = GetTableType(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetTableType(value); 
			} 
		} 
		static TDBXTablesTableStorage() { 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle); 
		} 
	} 
	/// <summary>
	/// Typed view over Users, with a single string column at ordinal 0 holding the user name.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXUsersTableStorage : TDBXDelegateTable { 
		/// <summary>
		/// Creates a Users table with the column set from CreateUsersColumns.
		/// </summary>
		public TDBXUsersTableStorage() { 
			base.Table = TDBXTableFactory.CreateDBXTable(); 
			FTable.DBXTableName = @"Users";
			base.Columns = TDBXMetaDataCollectionColumns.CreateUsersColumns(); 
		} 
		public TDBXUsersTableStorage([System.Runtime.InteropServices.In]TDBXTable TableStore) : base(){ 
			base.Table = TableStore; 
		} 
		/// <summary>
		/// Reads ordinal 0; like the other single-column classes, it never touches any other
		/// position.
		/// </summary>
		protected internal string GetUserName() { 
			string result = default(string); 
			result = this[0].AsString; 
			return result; 
		} 
		protected internal void SetUserName([System.Runtime.InteropServices.In]string Value) { 
			this[0].AsString = Value; 
		} 
		[Browsable(false)]
		public string UserName { 
			get { 
				string result = default(string); 
				result = GetUserName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetUserName(value); 
			} 
		} 
		static TDBXUsersTableStorage() { 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle); 
		} 
	} 
	/// <summary>
	/// Typed view over Views, with four string columns: catalog 0, schema 1, view name 2 and
	/// definition 3.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXViewsTableStorage : TDBXDelegateTable { 
		/// <summary>
		/// Creates a Views table and installs the column set from CreateViewsColumns.
		/// </summary>
		public TDBXViewsTableStorage() { 
			base.Table = TDBXTableFactory.CreateDBXTable(); 
			FTable.DBXTableName = @"Views";
			base.Columns = TDBXMetaDataCollectionColumns.CreateViewsColumns(); 
		} 
		/// <summary>
		/// The caller's table must place the view definition at ordinal 3 for Definition to read
		/// it.
		/// </summary>
		public TDBXViewsTableStorage([System.Runtime.InteropServices.In]TDBXTable TableStore) : base(){ 
			base.Table = TableStore; 
		} 
		protected internal string GetCatalogName() { 
			string result = default(string); 
			result = this[0].AsString; 
			return result; 
		} 
		protected internal void SetCatalogName([System.Runtime.InteropServices.In]string Value) { 
			this[0].AsString = Value;
		} 
		protected internal string GetSchemaName() { 
			string result = default(string); 
			result = this[1].AsString; 
			return result; 
		} 
		protected internal void SetSchemaName([System.Runtime.InteropServices.In]string Value) { 
			this[1].AsString = Value; 
		} 
		protected internal string GetViewName() { 
			string result = default(string); 
			result = this[2].AsString; 
			return result; 
		} 
		protected internal void SetViewName([System.Runtime.InteropServices.In]string Value) { 
			this[2].AsString = Value; 
		} 
		/// <summary>
		/// Ordinal 3 is the view definition; ProcedureSources keeps its definition one position
		/// later, at 4.
		/// </summary>
		protected internal string GetDefinition() { 
			string result = default(string); 
			result = this[3].AsString; 
			return result; 
		} 
		protected internal void SetDefinition([System.Runtime.InteropServices.In]string Value) { 
			this[3].AsString = Value; 
		} 
		[Browsable(false)]
		public string CatalogName { 
			get { 
				string result = default(string); 
				result = GetCatalogName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetCatalogName(value); 
			} 
		} 
		[Browsable(false)]
		public string SchemaName { 
			get { 
				string result = default(string); 
				result = GetSchemaName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetSchemaName(value); 
			} 
		} 
		[Browsable(false)]
		public string ViewName { 
			get { 
				string result = default(string); 
				result = GetViewName(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetViewName(value); 
			} 
		} 
		/// <summary>
		/// Definition forwards to ordinal 3 without length or content checks.
		/// </summary>
		[Browsable(false)]
		public string Definition { 
			get { 
				string result = default(string); 
				result = GetDefinition(); 
				return result; 
			} 
			[param: System.Runtime.InteropServices.In]set { 
				SetDefinition(value); 
			} 
		} 
		/// <summary>
		/// Last of the static constructors that force the shared unit class constructor before
		/// first use.
		/// </summary>
		static TDBXViewsTableStorage() { 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle); 
		} 
	} 
} 
