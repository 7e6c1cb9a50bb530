using System;
using System.ComponentModel;
using System.Text;
using System.Web;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace ZaldeTix
{
	/// <remarks>
	/// TDBXAlterTableOperation types to be used with TDBXAlterTableCommand.
	/// </remarks>
	[TUnitName("ZaldeTix.DBXMetaDataWriter")]
	public class TDBXAlterTableOperation
	{
		/// <summary>
		/// Each constant is a distinct bit, so a provider's support is an OR of these values,
		/// tested with a bitwise AND. For example, AddColumn | DropColumn gives 12, and 12 &amp;
		/// RenameColumn is 0. NoSupport (0) means no alteration is allowed.
		/// </summary>
		public const byte NoSupport = 0;
		public const byte RenameTable = 1;
		public const byte RenameTableTo = 2;
		public const byte DropColumn = 4;
		public const byte AddColumn = 8;
		public const byte AddColumnWithPosition = 16;
		public const byte ChangeDefaultValue = 32;
		public const byte DropDefaultValue = 64;
		public const byte SetNullable = 128;
		/// <summary>
		/// From here on the values are above 255, which does not fit in a byte, so these constants
		/// are declared as UInt16. Their bit meaning is the same as the byte constants above.
		/// </summary>
		public const UInt16 DropNullable = 256;
		public const UInt16 ChangeColumnType = 512;
		public const UInt16 AddAutoincrement = 1024;
		public const UInt16 DropAutoincrement = 2048;
		public const UInt16 ChangeColumnPosition = 4096;
		public const UInt16 RenameColumn = 8192;
		/// <summary>
		/// This is the OR of every flag from 1 through 8192, which is 2^14 - 1 = 16383. Adding a
		/// new flag means raising this value too, or a full-support writer will not report the new
		/// operation.
		/// </summary>
		public const UInt16 FullAlterSupport = 16383;
	}

	/// <remarks>
	///TDBXMetaDataWriter (for TDBCommonMetaDataWriter) is a provider specific
	///  implementation of DDL (Data Definition Language) statements. It writes
	///  create table, alter table, and drop table statements. This implementation
	///  must be communicated with by setting values in TDBXTable. It cannot
	///  read DDL statements.
	/// </remarks>
	[TUnitName("ZaldeTix.DBXMetaDataWriter")]
	public abstract class TDBXMetaDataWriter
	{
		/// <remarks>
		/// Do whatever initialization is necessary prior to generating SQL.
		/// </remarks>
		public abstract void Open();
		/// <remarks>
		/// Makes a create table statement using the metadata collection for
		/// the object provided in item. Parts identifies the columns of the
		/// table being created. The only valid string in Buffer is the empty string.
		/// </remarks>
		public abstract void MakeSqlCreate(StringBuilder Buffer, TDBXTableRow Item, TDBXTable Parts);
		/// <remarks>
		/// Makes an alter table statement using the metadata collection for
		/// the object provided in item. Parts identifies the columns of the
		/// table being created. The only valid string in Buffer is the empty string.
		/// </remarks>
		public abstract void MakeSqlAlter(StringBuilder Buffer, TDBXTableRow Item, TDBXTable Parts);
		/// <remarks>
		/// Makes a drop table statement using the metadata collection for
		/// the object provided in item. The only valid string in Buffer is the
		/// empty string.
		/// </remarks>
		public abstract void MakeSqlDrop(StringBuilder Buffer, TDBXTableRow Item);
		/// <remarks>
		/// Quote schema, table, and column names. The only valid string in Buffer
		/// is the empty string.
		/// </remarks>
		public abstract void MakeSqlIdentifier(StringBuilder Buffer, string Identifier);
		/// <remarks>
		/// This method determines if a column can be handled by the current provider.
		/// All columns of a provider must be of a type supported by a provider. If
		/// a column data type is unsupported in the current provider, the sql
		/// generator will fail.
		/// Use this method to check a column type beforehand to determine
		/// if the provider supports this column type for the current provider
		/// instance. If the column type is valid for the provider, it returns
		/// true; otherwise, it returns false.
		/// </remarks>
		public abstract bool CheckColumnSupported(TDBXTableRow Column);
		/// <returns>
		/// Returns quoted identifier.
		/// </returns>
		public abstract string GetSqlQuotedIdentifier(string UnquotedIdentifier);
		/// <returns>
		/// Returns unquoted identifier.
		/// </returns>
		public abstract string GetSqlUnQuotedIdentifier(string QuotedIdentifier);
		/// <summary>
		/// Context and MetaDataReader are only reachable through these abstract members. The writer
		/// keeps no state of its own here, so a provider must store the context it is handed.
		/// </summary>
		protected internal abstract void SetContext(TDBXProviderContext Context);
		protected internal abstract TDBXProviderContext GetContext();
		protected internal abstract TDBXMetaDataReader GetMetaDataReader();
		/// <remarks>
		/// Return the SQL command for rename table.
		/// </remarks>
		protected internal abstract string GetSqlRenameTable();
		/// <summary>
		///Sets the SQL command for inserting into tables whose primary key
		/// fields are autoincrement. That is, the SQL command required to insert
		/// into a key field with autoincrement.
		/// </summary>
		/// <remarks>
		/// Return the SQL command for inserting into an autoincrement table.
		/// </remarks>
		protected internal abstract string GetSqlAutoIncrementInserts();
		/// <summary>
		///Gets the keyword used to specify an autoincrement table.
		/// </summary>
		/// <remarks>
		/// Return the keyword for autoincrement columns.
		/// </remarks>
		protected internal abstract string GetSqlAutoIncrementKeyword();
		/// <summary>
		///Gets the name of the index generated by the create table command.
		/// For example, when setting an InterBase primary key, an index is generated.
		/// This method returns the name of that index. If the provider does not
		/// provide a name, through this method or through the property
		/// provider name, the provider will generate an index name.
		/// Generates an index name if the property is not set.
		/// </summary>
		/// <remarks>
		/// Return the name of the index generated by the create table command.
		/// </remarks>
		protected internal abstract string GetSqlKeyGeneratedIndexName();
		/// <summary>
		///Gets the alterations that can be made to a table in a single batch.
		/// </summary>
		/// <remarks>
		/// Return the alter table commands supported by the metadata writer.
		/// </remarks>
		protected internal abstract int GetAlterTableSupport();
		/// <remarks>
		/// Return true is catalog names are supported by the metadata writer.
		/// </remarks>
		protected internal abstract bool IsCatalogsSupported();
		/// <remarks>
		/// Return true is schema names are supported by the metadata writer.
		/// </remarks>
		protected internal abstract bool IsSchemasSupported();
		/// <remarks>
		/// Return true is multiple statements sepearted by semicolons are supported.
		/// </remarks>
		protected internal abstract bool IsMultipleStatementsSupported();
		/// <remarks>
		/// Return true is index names must be unique within the database.
		/// </remarks>
		protected internal abstract bool IsIndexNamesGlobal();
		/// <remarks>
		/// Return true is index columns woth descending orders are supported.
		/// </remarks>
		protected internal abstract bool IsDescendingIndexConstraintsSupported();
		/// <remarks>
		/// Return true is serialized isolation mode is supported.
		/// </remarks>
		protected internal abstract bool IsSerializedIsolationSupported();
		/// <remarks>
		/// Return true is DDL (alter table, create table, drop table) can
		/// be used within a transaction.
		/// </remarks>
		protected internal abstract bool IsDDLTransactionsSupported();
		/// <remarks>
		/// Return true is DDL (alter table, create table, drop table) and DML (insert, update or delete)
		/// statements are allowed in the same transaction.
		/// </remarks>
		protected internal abstract bool IsMixed_DDL_DML_Supported();
		/// <summary>
		/// Browsable(false) hides these runtime-only properties from the designer's property grid.
		/// </summary>
		[Browsable(false)]
		public TDBXProviderContext Context
		{
			get
			{
				// Every read calls the provider again; nothing is cached. A provider that computes
				// this value on each call pays that cost on every access.
				TDBXProviderContext Result = GetContext();
				return Result;
			}
			set
			{
				// Assigning the property simply forwards to the provider, and this class adds no
				// null check.
				SetContext(value);
			}
		}
		[Browsable(false)]
		public TDBXMetaDataReader MetaDataReader
		{
			get
			{
				TDBXMetaDataReader Result = GetMetaDataReader();
				return Result;
			}
		}
		/// <summary>
		/// The SQL text properties below each return whatever the provider's matching Get method
		/// returns, unchanged.
		/// </summary>
		[Browsable(false)]
		public string SqlRenameTable
		{
			get
			{
				string Result = GetSqlRenameTable();
				return Result;
			}
		}
		[Browsable(false)]
		public string SqlAutoIncrementInserts
		{
			get
			{
				string Result = GetSqlAutoIncrementInserts();
				return Result;
			}
		}
		[Browsable(false)]
		public string SqlAutoIncrementKeyword
		{
			get
			{
				string Result = GetSqlAutoIncrementKeyword();
				return Result;
			}
		}
		[Browsable(false)]
		public string SqlKeyGeneratedIndexName
		{
			get
			{
				string Result = GetSqlKeyGeneratedIndexName();
				return Result;
			}
		}
		/// <summary>
		/// The result is a bit set made of TDBXAlterTableOperation flags. It is an int here even
		/// though the flags themselves are byte or UInt16 constants.
		/// </summary>
		[Browsable(false)]
		public int AlterTableSupport
		{
			get
			{
				int Result = GetAlterTableSupport();
				return Result;
			}
		}
		/// <summary>
		/// Each boolean feature property below reads its matching Is method on every access.
		/// </summary>
		[Browsable(false)]
		public bool CatalogsSupported
		{
			get
			{
				bool Result = IsCatalogsSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool SchemasSupported
		{
			get
			{
				bool Result = IsSchemasSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool MultipleStatementsSupported
		{
			get
			{
				bool Result = IsMultipleStatementsSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool IndexNamesGlobal
		{
			get
			{
				bool Result = IsIndexNamesGlobal();
				return Result;
			}
		}
		[Browsable(false)]
		public bool DescendingIndexConstraintsSupported
		{
			get
			{
				bool Result = IsDescendingIndexConstraintsSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool SerializedIsolationSupported
		{
			get
			{
				bool Result = IsSerializedIsolationSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool DDLTransactionsSupported
		{
			get
			{
				bool Result = IsDDLTransactionsSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool Mixed_DDL_DML_Supported
		{
			get
			{
				bool Result = IsMixed_DDL_DML_Supported();
				return Result;
			}
		}
	}
	
}
