/*
 * Holds the SQL keyword and punctuation constants that metadata writers build statements from,
 * along with typed row views over two metadata collections. TDBXSQL also forwards the usual
 * object-model methods to TObjectHelper, and its static constructor first runs the
 * DBXMetaDataWriter unit's class constructor. Each table storage is a delegate table. The
 * parameterless constructor makes a fresh table with the collection's name and standard columns,
 * while the other constructor wraps a table it is given. Every property reads or writes a column
 * of the current row by a fixed ordinal through the indexer, so a backing table must keep that
 * column order.
 */
namespace ZaldeTix
{
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using TClass = Elrevia.Delphi.ClassReference;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl.Units;
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Data.Common;
	using System.Data.SqlClient;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Web;
	[TUnitName("ZaldeTix.DBXMetaDataWriter")]
	public partial class TDBXSQL
	{
		/// <summary>
		/// Single-character tokens for punctuation and layout. Nl is a bare line feed, so text
		/// built from it has LF line ends on every platform.
		/// </summary>
		public const char Nl = '\n';
		public const string Spacing = "  ";
		/// <summary>
		/// LineComment is a string rather than a char because the marker is two characters long.
		/// </summary>
		public const string LineComment = "//";
		public const char Space = ' ';
		public const char Colon = ':';
		public const char Comma = ',';
		public const char OpenParen = '(';
		public const char OpenBrace = '{';
		public const char CloseParen = ')';
		public const char CloseBrace = '}';
		public const char Quote = '\'';
		public const char DoubleQuote = '"';
		public const char Semicolon = ';';
		public const char Dot = '.';
		/// <summary>
		/// Empty is the zero-length string, for places that take a string token but emit nothing.
		/// </summary>
		public const string Empty = "";
		/// <summary>
		/// The keyword constants hold the exact spelling emitted, in upper case except where
		/// marked.
		/// </summary>
		public const string Alter = "ALTER";
		public const string As = "AS";
		public const string Add = "ADD";
		public const string Char = "CHAR";
		public const string Binary = "BINARY";
		public const string Convert = "CONVERT";
		public const string Create = "CREATE";
		public const string Cast = "CAST";
		public const string Column = "COLUMN";
		public const string Constraint = "CONSTRAINT";
		public const string Decimal = "DECIMAL";
		public const string Default = "DEFAULT";
		public const string Foreign = "FOREIGN";
		public const string From = "FROM";
		public const string Function = "FUNCTION";
		public const string Index = "INDEX";
		public const string Table = "TABLE";
		public const string View = "VIEW";
		public const string Synonym = "SYNONYM";
		public const string Insert = "INSERT";
		public const string Into = "INTO";
		/// <summary>
		/// Descending is spelled as the abbreviation DESC.
		/// </summary>
		public const string Descending = "DESC";
		public const string Drop = "DROP";
		public const string Date = "DATE";
		public const string Datetime = "DATETIME";
		public const string For = "FOR";
		/// <summary>
		/// Lowercase, unlike the other keywords.
		/// </summary>
		public const string FYear = "year";
		public const string Not = "NOT";
		/// <summary>
		/// Nullable holds the bare keyword NULL, not the word NULLABLE.
		/// </summary>
		public const string Nullable = "NULL";
		public const string Primary = "PRIMARY";
		public const string Key = "KEY";
		public const string Makedate = "MAKEDATE";
		public const string Off = "OFF";
		public const string On = "ON";
		public const string References = "REFERENCES";
		public const string Rename = "RENAME";
		public const string Result = "RESULT";
		public const string CurrentTimestamp = "CURRENT_TIMESTAMP";
		public const string Returns = "RETURNS";
		public const string Select = "SELECT";
		public const string Set = "SET";
		public const string Signed = "SIGNED";
		/// <summary>
		/// Prefix, not a keyword.
		/// </summary>
		public const string Temp = "TEMP_";
		public const string Time = "TIME";
		public const string To = "TO";
		public const string Type = "TYPE";
		public const string Unique = "UNIQUE";
		public const string Procedure = "PROCEDURE";
		public const string Position = "POSITION";
		/// <summary>
		/// Free and the instance helpers after it forward to TObjectHelper, passing this object.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// The static helpers receive the class as an explicit MetaClass Self argument instead of
		/// an instance and forward it unchanged to TObjectHelper.
		/// </summary>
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
			// Message is passed by reference, so any change the helper makes is seen by the
			// caller.
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TDBXSQL()
		{
			// Makes sure the DBXMetaDataWriter unit's class constructor has run before any TDBXSQL
			// member is used.
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataWriter).TypeHandle);
		}
		/// <summary>
		/// There is nothing to set up, because the class holds only constants and forwarders.
		/// </summary>
		public TDBXSQL()
		{
		}
	}
	/// <summary>
	/// Typed row access to the Catalogs metadata collection; the catalog name is column 0.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXCatalogsTableStorage : TDBXDelegateTable
	{
		/// <summary>
		/// Creates its own backing table named "Catalogs" with the standard catalog columns.
		/// </summary>
		public TDBXCatalogsTableStorage()
			: base()
		{
			TDBXTable Store;
			// The factory makes the table, which is given the collection name Catalogs and
			// attached through Table before the standard column set is assigned.
			Store = TDBXTableFactory.CreateDBXTable();
			Store.DBXTableName = "Catalogs";
			this.Table = Store;
			Columns = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
		}
		/// <summary>
		/// Wraps an existing table whose column 0 must hold the catalog name.
		/// </summary>
		public TDBXCatalogsTableStorage([In] TDBXTable TableStore)
		{
			// Columns are not assigned here. The wrapped table keeps its own columns, so whatever
			// sits in its first column is what CatalogName reads and writes.
			this.Table = TableStore;
		}
		protected internal string GetCatalogName()
		{
			string tempReturn81 = default(string);
			string Result;
			// Reads column 0 of the current row as text. The local copies around it do not change
			// the value returned.
			Result = this[0].AsString;
			tempReturn81 = Result;
			return tempReturn81;
		}
		protected internal void SetCatalogName([In] string Value)
		{
			// Writes column 0 of the current row.
			this[0].AsString = Value;
		}
		/// <summary>
		/// Hidden from design-time browsing. The getter and setter pass straight to GetCatalogName
		/// and SetCatalogName.
		/// </summary>
		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				string tempReturn82 = default(string);
				string Result;
				Result = GetCatalogName();
				tempReturn82 = Result;
				return tempReturn82;
			}
			[param: In]
			set
			{
				SetCatalogName(value);
			}
		}
		static TDBXCatalogsTableStorage()
		{
			// Makes sure the DBXTypedTableStorage unit's class constructor has run before this
			// class is first used.
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
		}
	}
	/// <summary>
	/// Typed row access to the ColumnConstraints metadata collection; properties map to columns 0
	/// to 4 in the order catalog, schema, table, constraint, column.
	/// </summary>
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXColumnConstraintsTableStorage : TDBXDelegateTable
	{
		/// <summary>
		/// Creates its own backing table named "ColumnConstraints" with the standard constraint
		/// columns.
		/// </summary>
		public TDBXColumnConstraintsTableStorage()
			: base()
		{
			TDBXTable Store;
			// Same construction as the catalogs storage, with the ColumnConstraints name and that
			// collection's standard column set.
			Store = TDBXTableFactory.CreateDBXTable();
			Store.DBXTableName = "ColumnConstraints";
			this.Table = Store;
			Columns = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
		}
		/// <summary>
		/// Wraps an existing table, which must keep the same column order for the accessors to read
		/// the right values.
		/// </summary>
		public TDBXColumnConstraintsTableStorage([In] TDBXTable TableStore)
		{
			// Only the table is taken and no Columns are assigned, so the ordinals below read
			// whatever columns the wrapped table has in those positions.
			this.Table = TableStore;
		}
		protected internal string GetCatalogName()
		{
			string tempReturn85 = default(string);
			string Result;
			// Column 0 holds the catalog name of the current row.
			Result = this[0].AsString;
			tempReturn85 = Result;
			return tempReturn85;
		}
		protected internal void SetCatalogName([In] string Value)
		{
			this[0].AsString = Value;
		}
		protected internal string GetSchemaName()
		{
			string tempReturn86 = default(string);
			string Result;
			// Column 1 holds the schema name.
			Result = this[1].AsString;
			tempReturn86 = Result;
			return tempReturn86;
		}
		protected internal void SetSchemaName([In] string Value)
		{
			this[1].AsString = Value;
		}
		protected internal string GetTableName()
		{
			string tempReturn87 = default(string);
			string Result;
			// Column 2 holds the table name.
			Result = this[2].AsString;
			tempReturn87 = Result;
			return tempReturn87;
		}
		protected internal void SetTableName([In] string Value)
		{
			this[2].AsString = Value;
		}
		protected internal string GetConstraintName()
		{
			string tempReturn88 = default(string);
			string Result;
			// Column 3 holds the constraint name.
			Result = this[3].AsString;
			tempReturn88 = Result;
			return tempReturn88;
		}
		protected internal void SetConstraintName([In] string Value)
		{
			this[3].AsString = Value;
		}
		protected internal string GetColumnName()
		{
			string tempReturn89 = default(string);
			string Result;
			// Column 4 holds the constrained column's name. It is the highest ordinal these
			// accessors use, so a wrapped table needs at least five columns.
			Result = this[4].AsString;
			tempReturn89 = Result;
			return tempReturn89;
		}
		protected internal void SetColumnName([In] string Value)
		{
			this[4].AsString = Value;
		}
		/// <summary>
		/// Each property below is hidden from browsing and forwards to its Get and Set pair.
		/// Changing an ordinal therefore means editing only those methods.
		/// </summary>
		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				string tempReturn90 = default(string);
				string Result;
				Result = GetCatalogName();
				tempReturn90 = Result;
				return tempReturn90;
			}
			[param: In]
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
				string tempReturn91 = default(string);
				string Result;
				Result = GetSchemaName();
				tempReturn91 = Result;
				return tempReturn91;
			}
			[param: In]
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
				string tempReturn92 = default(string);
				string Result;
				Result = GetTableName();
				tempReturn92 = Result;
				return tempReturn92;
			}
			[param: In]
			set
			{
				SetTableName(value);
			}
		}
		[Browsable(false)]
		public string ConstraintName
		{
			get
			{
				string tempReturn93 = default(string);
				string Result;
				Result = GetConstraintName();
				tempReturn93 = Result;
				return tempReturn93;
			}
			[param: In]
			set
			{
				SetConstraintName(value);
			}
		}
		[Browsable(false)]
		public string ColumnName
		{
			get
			{
				string tempReturn94 = default(string);
				string Result;
				Result = GetColumnName();
				tempReturn94 = Result;
				return tempReturn94;
			}
			[param: In]
			set
			{
				SetColumnName(value);
			}
		}
		static TDBXColumnConstraintsTableStorage()
		{
			// Runs the same unit initialization as the catalogs storage.
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
		}
	}
}
