namespace ZaldeTix.Explorer
{
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxSubtype"]/ConnDesc/*' />

	public enum DbxSubtype
	{
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxSubtype"]/Member[@name="fldstNONE"]/ConnDesc/*' />
		fldstNONE = 0,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxSubtype"]/Member[@name="fldstFIXED"]/ConnDesc/*' />
		fldstFIXED = 31,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxSubtype"]/Member[@name="fldstMEMO"]/ConnDesc/*' />
		fldstMEMO = 22,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxSubtype"]/Member[@name="fldstBINARY"]/ConnDesc/*' />
		fldstBINARY = 23,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxSubtype"]/Member[@name="fldstWIDEMEMO"]/ConnDesc/*' />
		fldstWIDEMEMO = 32
	}

	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/ConnDesc/*' />
	public enum DbxType
	{
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldZSTRING"]/ConnDesc/*' />
		fldZSTRING = 1,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldDATE"]/ConnDesc/*' />
		fldDATE = 2,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldBLOB"]/ConnDesc/*' />
		fldBLOB = 3,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldBOOL"]/ConnDesc/*' />
		fldBOOL = 4,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldINT16"]/ConnDesc/*' />
		fldINT16 = 5,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldINT32"]/ConnDesc/*' />
		fldINT32 = 6,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldFLOAT"]/ConnDesc/*' />
		fldFLOAT = 7,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldBCD"]/ConnDesc/*' />
		fldBCD = 8,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldBYTES"]/ConnDesc/*' />
		fldBYTES = 9,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldTIME"]/ConnDesc/*' />
		fldTIME = 10,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldTIMESTAMP"]/ConnDesc/*' />
		fldTIMESTAMP = 11,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldVARBYTES"]/ConnDesc/*' />
		fldVARBYTES = 15,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldCURSOR"]/ConnDesc/*' />
		fldCURSOR = 17,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldINT64"]/ConnDesc/*' />
		fldINT64 = 18,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldADT"]/ConnDesc/*' />
		fldADT = 20,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldARRAY"]/ConnDesc/*' />
		fldARRAY = 21,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldREF"]/ConnDesc/*' />
		fldREF = 22,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldTABLE"]/ConnDesc/*' />
		fldTABLE = 23,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldDATETIME"]/ConnDesc/*' />
		fldDATETIME = 24,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxType"]/Member[@name="fldWIDESTRING"]/ConnDesc/*' />
		fldWIDESTRING = 26
	}

	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxPropertyType"]/ConnDesc/*' />
	public enum DbxPropertyType
	{
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxPropertyType"]/Member[@name="eString"]/ConnDesc/*' />
		eString = 0,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxPropertyType"]/Member[@name="eInt32"]/ConnDesc/*' />
		eInt32 = 1
	}

	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxIndexType"]/ConnDesc/*' />
	public enum DbxIndexType
	{
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxIndexType"]/Member[@name="eSQLNonUnique"]/ConnDesc/*' />
		eSQLNonUnique = 1,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxIndexType"]/Member[@name="eSQLUnique"]/ConnDesc/*' />
		eSQLUnique = 2,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxIndexType"]/Member[@name="eSQLPrimaryKey"]/ConnDesc/*' />
		eSQLPrimaryKey = 4
	}

	/// <summary>
	/// Implicit values that count up from 0 in declaration order. Reordering or inserting a member
	/// shifts every code after it.
	/// </summary>
	internal enum DbxCommandOption
	{
		/// <summary>
		/// Value 0.
		/// </summary>
		eCommRowsetSize,
		eCommBlobSize,
		eCommBlockRead,
		eCommBlockWrite,
		eCommParamCount,
		eCommNativeHandle,
		/// <summary>
		/// Value 6.
		/// </summary>
		eCommCursorName,
		eCommStoredProc,
		eCommSQLDialect,
		eCommTransactionID,
		eCommPackageName,
		eCommTrimChar,
		/// <summary>
		/// Value 12.
		/// </summary>
		eCommQualifiedName,
		eCommCatalogName,
		eCommSchemaName,
		eCommObjectName,
		eCommQuotedObjectName,
		eCommPrepareSQL,
		/// <summary>
		/// Value 18, the last of 19 members.
		/// </summary>
		eCommDecimalSeparator
	}
	
	/// <summary>
	/// Same members in the same order as DbxCommandOption, so the same integer names the same
	/// option in both. Any change must be made to both enums together.
	/// </summary>
	internal enum SQLCommandOption
	{
		/// <summary>
		/// Value 0, matching DbxCommandOption.eCommRowsetSize.
		/// </summary>
		eCommRowsetSize,
		eCommBlobSize,
		eCommBlockRead,
		eCommBlockWrite,
		eCommParamCount,
		eCommNativeHandle,
		/// <summary>
		/// Value 6, matching eCommCursorName in DbxCommandOption.
		/// </summary>
		eCommCursorName,
		eCommStoredProc,
		eCommSQLDialect,
		eCommTransactionID,
		eCommPackageName,
		eCommTrimChar,
		/// <summary>
		/// Value 12, matching eCommQualifiedName in DbxCommandOption.
		/// </summary>
		eCommQualifiedName,
		eCommCatalogName,
		eCommSchemaName,
		eCommObjectName,
		eCommQuotedObjectName,
		eCommPrepareSQL,
		/// <summary>
		/// Value 18, matching DbxCommandOption.eCommDecimalSeparator.
		/// </summary>
		eCommDecimalSeparator
	}
	
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxTransIsolation"]/ConnDesc/*' />
	public enum DbxTransIsolation
	{
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxTransIsolation"]/Member[@name="xilREADCOMMITTED"]/ConnDesc/*' />
		xilREADCOMMITTED,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxTransIsolation"]/Member[@name="xilREPEATABLEREAD"]/ConnDesc/*' />
		xilREPEATABLEREAD,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxTransIsolation"]/Member[@name="xilDIRTYREAD"]/ConnDesc/*' />
		xilDIRTYREAD,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxTransIsolation"]/Member[@name="xilCUSTOM"]/ConnDesc/*' />
		xilCUSTOM
	}
	
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/ConnDesc/*' />
	public enum DbxConnectOption
	{
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnAutoCommit"]/ConnDesc/*' />
		eConnAutoCommit,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnBlockingMode"]/ConnDesc/*' />
		eConnBlockingMode,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnBlobSize"]/ConnDesc/*' />
		eConnBlobSize,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnRoleName"]/ConnDesc/*' />
		eConnRoleName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnWaitOnLocks"]/ConnDesc/*' />
		eConnWaitOnLocks,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnCommitRetain"]/ConnDesc/*' />
		eConnCommitRetain,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnTxnIsoLevel"]/ConnDesc/*' />
		eConnTxnIsoLevel,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnNativeHandle"]/ConnDesc/*' />
		eConnNativeHandle,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnServerVersion"]/ConnDesc/*' />
		eConnServerVersion,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnCallBack"]/ConnDesc/*' />
		eConnCallBack,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnHostName"]/ConnDesc/*' />
		eConnHostName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnDatabaseName"]/ConnDesc/*' />
		eConnDatabaseName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnCallBackInfo"]/ConnDesc/*' />
		eConnCallBackInfo,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnObjectMode"]/ConnDesc/*' />
		eConnObjectMode,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnMaxActiveComm"]/ConnDesc/*' />
		eConnMaxActiveComm,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnServerCharSet"]/ConnDesc/*' />
		eConnServerCharSet,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnSQLDialect"]/ConnDesc/*' />
		eConnSQLDialect,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnRollbackRetain"]/ConnDesc/*' />
		eConnRollbackRetain,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnObjectQuoteChar"]/ConnDesc/*' />
		eConnObjectQuoteChar,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnConnectionName"]/ConnDesc/*' />
		eConnConnectionName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnOSAuthentication"]/ConnDesc/*' />
		eConnOSAuthentication,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnSupportsTransaction"]/ConnDesc/*' />
		eConnSupportsTransaction,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnMultipleTransaction"]/ConnDesc/*' />
		eConnMultipleTransaction,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnServerPort"]/ConnDesc/*' />
		eConnServerPort,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnOnLine"]/ConnDesc/*' />
		eConnOnLine,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnTrimChar"]/ConnDesc/*' />
		eConnTrimChar,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnQualifiedName"]/ConnDesc/*' />
		eConnQualifiedName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnCatalogName"]/ConnDesc/*' />
		eConnCatalogName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnSchemaName"]/ConnDesc/*' />
		eConnSchemaName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnObjectName"]/ConnDesc/*' />
		eConnObjectName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnQuotedObjectName"]/ConnDesc/*' />
		eConnQuotedObjectName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnCustomInfo"]/ConnDesc/*' />
		eConnCustomInfo,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnTimeOut"]/ConnDesc/*' />
		eConnTimeOut,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnConnectionString"]/ConnDesc/*' />
		eConnConnectionString,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnTDSPacketSize"]/ConnDesc/*' />
		eConnTDSPacketSize,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnClientHostName"]/ConnDesc/*' />
		eConnClientHostName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnClientAppName"]/ConnDesc/*' />
		eConnClientAppName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnCompressed"]/ConnDesc/*' />
		eConnCompressed,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnEncrypted"]/ConnDesc/*' />
		eConnEncrypted,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnPrepareSQL"]/ConnDesc/*' />
		eConnPrepareSQL,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxConnectOption"]/Member[@name="eConnDecimalSeparator"]/ConnDesc/*' />
		eConnDecimalSeparator
	}

	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/ConnDesc/*' />
	public enum DbxMetaDataOption 
	{
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaCatalogName"]/ConnDesc/*' />
		eMetaCatalogName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaSchemaName"]/ConnDesc/*' />
		eMetaSchemaName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaDatabaseName"]/ConnDesc/*' />
		eMetaDatabaseName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaDatabaseVersion"]/ConnDesc/*' />
		eMetaDatabaseVersion,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaTransactionIsoLevel"]/ConnDesc/*' />
		eMetaTransactionIsoLevel,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaSupportsTransaction"]/ConnDesc/*' />
		eMetaSupportsTransaction,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaMaxObjectNameLength"]/ConnDesc/*' />
		eMetaMaxObjectNameLength,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaMaxColumnsInTable"]/ConnDesc/*' />
		eMetaMaxColumnsInTable,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaMaxColumnsInSelect"]/ConnDesc/*' />
		eMetaMaxColumnsInSelect,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaMaxRowSize"]/ConnDesc/*' />
		eMetaMaxRowSize,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaMaxSQLLength"]/ConnDesc/*' />
		eMetaMaxSQLLength,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaObjectQuoteChar"]/ConnDesc/*' />
		eMetaObjectQuoteChar,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaSQLEscapeChar"]/ConnDesc/*' />
		eMetaSQLEscapeChar,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaProcSupportsCursor"]/ConnDesc/*' />
		eMetaProcSupportsCursor,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaProcSupportsCursors"]/ConnDesc/*' />
		eMetaProcSupportsCursors,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaSupportsTransactions"]/ConnDesc/*' />
		eMetaSupportsTransactions,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaPackageName"]/ConnDesc/*' />
		eMetaPackageName,
	/// <include file='Explorer.xml' path='Explorer/Enumeration[@name="DbxMetaDataOption"]/Member[@name="eMetaDefaultSchemaName"]/ConnDesc/*' />
		eMetaDefaultSchemaName
	}
}
