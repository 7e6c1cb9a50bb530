using System;
using System.ComponentModel;
using System.Web;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace ZaldeTix
{
	/// <remarks>
	/// This class is an interface between the framework and driver specific
	/// meta data SQL and processing.
	/// </remarks>
	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public abstract class TDBXProviderContext : TDBXPlatformTypeNames
	{
		/// <remarks>
		/// Executes the SQL statement.
		/// </remarks>
		public abstract TDBXTable ExecuteQuery(string Sql, string[] ParameterNames, string[] ParameterValues);
		/// <remarks>
		/// Creates an operational table for customized meta data storage.
		/// </remarks>
		public abstract TDBXTable CreateTableStorage(string MetaDataCollectionName, TDBXValueType[] Columns);
		/// <remarks>
		/// Create a row for customized meta data storage.
		/// </remarks>
		public abstract TDBXTableRow CreateRowStorage(string MetaDataCollectionName, TDBXValueType[] Columns);
		/// <remarks>
		/// DDL transactions must be serializable.
		/// Start a serialized transaction.
		/// </remarks>
		public abstract void StartSerializedTransaction();
		/// <remarks>
		/// start a non serialized transaction.
		/// </remarks>
		public abstract void StartTransaction();
		/// <summary>
		/// Commit and Rollback end whichever transaction StartTransaction or
		/// StartSerializedTransaction began.
		/// </summary>
		public abstract void Commit();
		public abstract void Rollback();

		/// <remarks>
		/// Return a vendor property.
		/// </remarks>
		public abstract string GetVendorProperty(string Name);

		/// <summary>
		/// This method compares strings against all known database server producr names
		/// to determine if Strings are stored in Ansi format.
		/// </summary>
		/// <param name="ProductName">Product name of databse server.</param>
		/// <returns>Boolean indicating if Strings should be stored in Ansi format.</returns>
		public static bool UseAnsiString(string ProductName)
		{
			bool Result;
			// The match is ordinal, so it is exact and case-sensitive. "DB2" or "db2" does not
			// match "Db2", and a null or unlisted ProductName yields false.
			if ((string.CompareOrdinal(ProductName, "Db2") == 0) || (string.CompareOrdinal(ProductName, "Informix Dynamic Server") == 0) || (string.CompareOrdinal(ProductName, "Sybase SQL Server") == 0))
			{
				Result = true;
			}
			else
			{
				// Every other product name falls through to Unicode (non-ANSI) string storage.
				Result = false;
			}
			return Result;
		}
	}


	/// <summary>
	/// The provider context derives from this class, so every provider context must also map
	/// TDBXDataTypes values to platform type names.
	/// </summary>
	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public abstract class TDBXPlatformTypeNames
	{
		/// <returns>
		/// Return the provider-specific name of a column type given the
		/// corresponding TDBXDataTypes value. IsUnsigned is a hint as to whether
		/// the underlying type is signed; however, typically IsUnsigned cannot
		/// distinguish between various flavors of Date/Time/Timestamp.
		/// </returns>
		public abstract string GetPlatformTypeName(int DataType, bool IsUnsigned);
	}

	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public abstract class TDBXMetaDataReader
	{
		/// <summary>
		/// FetchCollection and FetchCollectionWithStorage both take a metadata command string and
		/// return the result as a TDBXTable.
		/// </summary>
		public abstract TDBXTable FetchCollection(string MetaDataCommand);
		public abstract TDBXTable FetchCollectionWithStorage(string MetaDataCommand);
		/// <summary>
		/// As with the writer, the context lives only in the provider's implementation of these
		/// members.
		/// </summary>
		protected internal abstract void SetContext(TDBXProviderContext Context);
		protected internal abstract TDBXProviderContext GetContext();
		protected internal abstract string GetProductName();
		protected internal abstract string GetVersion();
		/// <summary>
		/// Version is the only metadata value here that can be written back, through the Version
		/// property's setter.
		/// </summary>
		protected internal abstract void SetVersion(string Version);
		protected internal abstract string GetSqlIdentifierQuotePrefix();
		protected internal abstract string GetSqlIdentifierQuoteSuffix();
		protected internal abstract bool IsLowerCaseIdentifiersSupported();
		protected internal abstract bool IsUpperCaseIdentifiersSupported();
		protected internal abstract bool IsQuotedIdentifiersSupported();
		protected internal abstract bool IsDescendingIndexSupported();
		protected internal abstract bool IsDescendingIndexColumnsSupported();
		protected internal abstract string GetSqlIdentifierQuoteChar();
		protected internal abstract string GetSqlProcedureQuoteChar();
		protected internal abstract bool IsMultipleCommandsSupported();
		protected internal abstract bool IsTransactionsSupported();
		protected internal abstract bool IsNestedTransactionsSupported();
		protected internal abstract bool IsSetRowSizeSupported();
		protected internal abstract bool IsSPReturnCodeSupported();
		protected internal abstract bool IsParameterMetadataSupported();
		protected internal abstract bool AreCatalogFunctionsSupported();
		/// <summary>
		/// Browsable(false) keeps these runtime metadata properties out of the designer.
		/// </summary>
		[Browsable(false)]
		public TDBXProviderContext Context
		{
			get
			{
				// Each read goes straight to the provider's getter, with no caching in this class.
				TDBXProviderContext Result = GetContext();
				return Result;
			}
			set
			{
				SetContext(value);
			}
		}
		[Browsable(false)]
		public string ProductName
		{
			get
			{
				// ProductName is the value that UseAnsiString compares against its fixed list of
				// server names.
				string Result = GetProductName();
				return Result;
			}
		}
		[Browsable(false)]
		public string Version
		{
			get
			{
				string Result = GetVersion();
				return Result;
			}
			// The setter passes the value to SetVersion without any checks.
			set
			{
				SetVersion(value);
			}
		}
		[Browsable(false)]
		public string SqlIdentifierQuotePrefix
		{
			get
			{
				// The quote prefix and suffix are reported separately, so a provider may use
				// different opening and closing quote strings.
				string Result = GetSqlIdentifierQuotePrefix();
				return Result;
			}
		}
		[Browsable(false)]
		public string SqlIdentifierQuoteSuffix
		{
			get
			{
				string Result = GetSqlIdentifierQuoteSuffix();
				return Result;
			}
		}
		[Browsable(false)]
		public bool LowerCaseIdentifiersSupported
		{
			get
			{
				bool Result = IsLowerCaseIdentifiersSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool UpperCaseIdentifiersSupported
		{
			get
			{
				bool Result = IsUpperCaseIdentifiersSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool QuotedIdentifiersSupported
		{
			get
			{
				bool Result = IsQuotedIdentifiersSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool DescendingIndexSupported
		{
			get
			{
				bool Result = IsDescendingIndexSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool DescendingIndexColumnsSupported
		{
			get
			{
				bool Result = IsDescendingIndexColumnsSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public string SqlIdentifierQuoteChar
		{
			get
			{
				string Result = GetSqlIdentifierQuoteChar();
				return Result;
			}
		}
		[Browsable(false)]
		public string SqlProcedureQuoteChar
		{
			get
			{
				string Result = GetSqlProcedureQuoteChar();
				return Result;
			}
		}
		[Browsable(false)]
		public bool MultipleCommandsSupported
		{
			get
			{
				bool Result = IsMultipleCommandsSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool TransactionsSupported
		{
			get
			{
				bool Result = IsTransactionsSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool NestedTransactionsSupported
		{
			get
			{
				bool Result = IsNestedTransactionsSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool SetRowSizeSupported
		{
			get
			{
				bool Result = IsSetRowSizeSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool SPReturnCodeSupported
		{
			get
			{
				bool Result = IsSPReturnCodeSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool ParameterMetadataSupported
		{
			get
			{
				bool Result = IsParameterMetadataSupported();
				return Result;
			}
		}
		[Browsable(false)]
		public bool CatalogFunctionsSupported
		{
			get
			{
				bool Result = AreCatalogFunctionsSupported();
				return Result;
			}
		}
	}
	
}
