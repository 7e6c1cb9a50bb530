/*
 * Holds a fixed table of string keys and returns the text for any of them on request. Each public
 * constant is a key whose value joins a shared prefix to the constant's own name.
 * GetResourceString passes such a key, with this class's type, to
 * Elrevia.Delphi.Units.System.GetResourceString and returns what that call gives back. The class
 * keeps no changing state: the keys are compile-time constants, and the static constructor makes
 * the class constructors of this class and of Elrevia.Delphi.Units.System run, then calls the
 * empty EnsureInitialized.
 */
#pragma warning disable 1591

namespace ZaldeTix.Units {
  using System;
  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;

  /// <summary>
  /// Sealed and holding only constants and static members, so it is used through the type name and
  /// no instance carries data. Because the keys are const, their values are copied into each
  /// calling assembly when that assembly is built. A changed value reaches callers only after they
  /// are rebuilt, and until then they would send the old key.
  /// </summary>
  public sealed class DBXCommonResStrs {
    #region Constants
    /// <summary>
    /// Every value is the text "ZaldeTix.DBXCommonResStrs:" followed by the constant's own
    /// name. For example, SBadVariantType holds "ZaldeTix.DBXCommonResStrs:SBadVariantType".
    /// The prefix is a literal, not computed from this class, so renaming the class or moving it to
    /// another namespace leaves every key unchanged. Two constants with the same value would fetch
    /// the same message. Keeping each suffix equal to its field name keeps all keys distinct. Every
    /// constant here carries the same attribute, and new ones should too.
    /// </summary>
    [TResourceKeyString()]
    public const String SBadVariantType = "ZaldeTix.DBXCommonResStrs:SBadVariantType";
    /// <summary>
    /// SAlreadyRegistered, SDriverAlreadyRegistered and SDriverAlreadyLoaded look alike but differ
    /// in their suffix, so each reaches its own text; using one in place of another changes the
    /// message shown.
    /// </summary>
    [TResourceKeyString()]
    public const String SAlreadyRegistered = "ZaldeTix.DBXCommonResStrs:SAlreadyRegistered";
    /// <summary>
    /// SNotRegistered is a key of its own and does not share a value with SAlreadyRegistered, even
    /// though the two names differ only in their first word.
    /// </summary>
    [TResourceKeyString()]
    public const String SNotRegistered = "ZaldeTix.DBXCommonResStrs:SNotRegistered";
    [TResourceKeyString()]
    public const String SInvalidClassRegister = "ZaldeTix.DBXCommonResStrs:SInvalidClassRegister";
    [TResourceKeyString()]
    public const String SInvalidClassName = "ZaldeTix.DBXCommonResStrs:SInvalidClassName";
    [TResourceKeyString()]
    public const String SCannotFreeClassRegistry = "ZaldeTix.DBXCommonResStrs:SCannotFreeClassRegistry";
    [TResourceKeyString()]
    public const String SDllLoadError = "ZaldeTix.DBXCommonResStrs:SDllLoadError";
    [TResourceKeyString()]
    public const String SDllProcLoadError = "ZaldeTix.DBXCommonResStrs:SDllProcLoadError";
    [TResourceKeyString()]
    public const String SUnknownDriver = "ZaldeTix.DBXCommonResStrs:SUnknownDriver";
    /// <summary>
    /// SInvalidArgument, SIllegalArgument and SDBXErrInvalidArgument are three separate keys. A
    /// caller that wants one particular text must name that exact constant; the three never resolve
    /// to each other.
    /// </summary>
    [TResourceKeyString()]
    public const String SInvalidArgument = "ZaldeTix.DBXCommonResStrs:SInvalidArgument";
    [TResourceKeyString()]
    public const String SInvalidTransaction = "ZaldeTix.DBXCommonResStrs:SInvalidTransaction";
    /// <summary>
    /// SNotImplemented, SDBXErrNotImplemented and SMissingImplementation are separate keys with
    /// separate values, so choosing among them picks which text comes back.
    /// </summary>
    [TResourceKeyString()]
    public const String SNotImplemented = "ZaldeTix.DBXCommonResStrs:SNotImplemented";
    [TResourceKeyString()]
    public const String SRequiredProperty = "ZaldeTix.DBXCommonResStrs:SRequiredProperty";
    [TResourceKeyString()]
    public const String SDriverLoadError = "ZaldeTix.DBXCommonResStrs:SDriverLoadError";
    [TResourceKeyString()]
    public const String SReaderNew = "ZaldeTix.DBXCommonResStrs:SReaderNew";
    [TResourceKeyString()]
    public const String SReaderClosed = "ZaldeTix.DBXCommonResStrs:SReaderClosed";
    [TResourceKeyString()]
    public const String SReadOnlyType = "ZaldeTix.DBXCommonResStrs:SReadOnlyType";
    [TResourceKeyString()]
    public const String SReadOnlyParameter = "ZaldeTix.DBXCommonResStrs:SReadOnlyParameter";
    [TResourceKeyString()]
    public const String SSetSingletonOnce = "ZaldeTix.DBXCommonResStrs:SSetSingletonOnce";
    [TResourceKeyString()]
    public const String SConnectionFactoryInitFailed = "ZaldeTix.DBXCommonResStrs:SConnectionFactoryInitFailed";
    [TResourceKeyString()]
    public const String SInvalidDelegationDepth = "ZaldeTix.DBXCommonResStrs:SInvalidDelegationDepth";
    /// <summary>
    /// SInvalidOrdinal, SDBXErrInvalidOrdinal and SOrdinalOutOfRange are three distinct keys. Their
    /// values differ in the suffix after the colon, so each fetches its own text.
    /// </summary>
    [TResourceKeyString()]
    public const String SInvalidOrdinal = "ZaldeTix.DBXCommonResStrs:SInvalidOrdinal";
    [TResourceKeyString()]
    public const String SDefaultErrorMessage = "ZaldeTix.DBXCommonResStrs:SDefaultErrorMessage";
    [TResourceKeyString()]
    public const String SErrorCode = "ZaldeTix.DBXCommonResStrs:SErrorCode";
    [TResourceKeyString()]
    public const String SAlreadyPrepared = "ZaldeTix.DBXCommonResStrs:SAlreadyPrepared";
    [TResourceKeyString()]
    public const String SInvalidTypeAccess = "ZaldeTix.DBXCommonResStrs:SInvalidTypeAccess";
    [TResourceKeyString()]
    public const String SDriverAlreadyLoaded = "ZaldeTix.DBXCommonResStrs:SDriverAlreadyLoaded";
    [TResourceKeyString()]
    public const String SConnectionClosed = "ZaldeTix.DBXCommonResStrs:SConnectionClosed";
    [TResourceKeyString()]
    public const String SMetaDataLoadError = "ZaldeTix.DBXCommonResStrs:SMetaDataLoadError";
    [TResourceKeyString()]
    public const String SJSONByteStream = "ZaldeTix.DBXCommonResStrs:SJSONByteStream";
    [TResourceKeyString()]
    public const String SNoStatementToExecute = "ZaldeTix.DBXCommonResStrs:SNoStatementToExecute";
    [TResourceKeyString()]
    public const String SAdditionalInfo = "ZaldeTix.DBXCommonResStrs:SAdditionalInfo";
    [TResourceKeyString()]
    public const String SInvalidDataType = "ZaldeTix.DBXCommonResStrs:SInvalidDataType";
    [TResourceKeyString()]
    public const String SUnmatchedBrace = "ZaldeTix.DBXCommonResStrs:SUnmatchedBrace";
    /// <summary>
    /// SParameterIndexOutOfRange is separate from SOrdinalOutOfRange; only the suffix after the
    /// colon tells them apart.
    /// </summary>
    [TResourceKeyString()]
    public const String SParameterIndexOutOfRange = "ZaldeTix.DBXCommonResStrs:SParameterIndexOutOfRange";
    [TResourceKeyString()]
    public const String SConnectTimeout = "ZaldeTix.DBXCommonResStrs:SConnectTimeout";
    [TResourceKeyString()]
    public const String SInvalidCommand = "ZaldeTix.DBXCommonResStrs:SInvalidCommand";
    /// <summary>
    /// The suffix copies this name's capitals and underscores exactly, giving
    /// "ZaldeTix.DBXCommonResStrs:SINVALID_TRACE_FLAG". A key built by hand would have to match
    /// that spelling to equal this constant under C# string equality, which compares ordinally and
    /// is case-sensitive.
    /// </summary>
    [TResourceKeyString()]
    public const String SINVALID_TRACE_FLAG = "ZaldeTix.DBXCommonResStrs:SINVALID_TRACE_FLAG";
    [TResourceKeyString()]
    public const String SFieldValueMissing = "ZaldeTix.DBXCommonResStrs:SFieldValueMissing";
    [TResourceKeyString()]
    public const String SFieldExpected = "ZaldeTix.DBXCommonResStrs:SFieldExpected";
    [TResourceKeyString()]
    public const String SArrayExpected = "ZaldeTix.DBXCommonResStrs:SArrayExpected";
    [TResourceKeyString()]
    public const String SNoArray = "ZaldeTix.DBXCommonResStrs:SNoArray";
    [TResourceKeyString()]
    public const String STypeExpected = "ZaldeTix.DBXCommonResStrs:STypeExpected";
    [TResourceKeyString()]
    public const String STypeFieldsPairExpected = "ZaldeTix.DBXCommonResStrs:STypeFieldsPairExpected";
    [TResourceKeyString()]
    public const String SValueExpected = "ZaldeTix.DBXCommonResStrs:SValueExpected";
    [TResourceKeyString()]
    public const String SInvalidContext = "ZaldeTix.DBXCommonResStrs:SInvalidContext";
    [TResourceKeyString()]
    public const String SObjectExpectedForPair = "ZaldeTix.DBXCommonResStrs:SObjectExpectedForPair";
    [TResourceKeyString()]
    public const String SInvalidContextForPair = "ZaldeTix.DBXCommonResStrs:SInvalidContextForPair";
    [TResourceKeyString()]
    public const String STypeNotSupported = "ZaldeTix.DBXCommonResStrs:STypeNotSupported";
    [TResourceKeyString()]
    public const String SNoTypeInterceptorExpected = "ZaldeTix.DBXCommonResStrs:SNoTypeInterceptorExpected";
    [TResourceKeyString()]
    public const String SInconsistentConversion = "ZaldeTix.DBXCommonResStrs:SInconsistentConversion";
    [TResourceKeyString()]
    public const String SNoConversionForType = "ZaldeTix.DBXCommonResStrs:SNoConversionForType";
    [TResourceKeyString()]
    public const String SNoFieldFoundForType = "ZaldeTix.DBXCommonResStrs:SNoFieldFoundForType";
    [TResourceKeyString()]
    public const String SNoValueConversionForField = "ZaldeTix.DBXCommonResStrs:SNoValueConversionForField";
    [TResourceKeyString()]
    public const String SNoConversionAvailableForValue = "ZaldeTix.DBXCommonResStrs:SNoConversionAvailableForValue";
    [TResourceKeyString()]
    public const String SInvalidTypeForField = "ZaldeTix.DBXCommonResStrs:SInvalidTypeForField";
    [TResourceKeyString()]
    public const String SCannotCreateType = "ZaldeTix.DBXCommonResStrs:SCannotCreateType";
    [TResourceKeyString()]
    public const String SCannotCreateObject = "ZaldeTix.DBXCommonResStrs:SCannotCreateObject";
    [TResourceKeyString()]
    public const String SObjectNotFound = "ZaldeTix.DBXCommonResStrs:SObjectNotFound";
    [TResourceKeyString()]
    public const String SUnexpectedPairName = "ZaldeTix.DBXCommonResStrs:SUnexpectedPairName";
    /// <summary>
    /// SInvalidJSONFieldType writes JSON in capitals while SInvalidJsonStream does not; each key
    /// keeps its own name's spelling, so neither can be derived from the other by a fixed casing
    /// rule.
    /// </summary>
    [TResourceKeyString()]
    public const String SInvalidJSONFieldType = "ZaldeTix.DBXCommonResStrs:SInvalidJSONFieldType";
    [TResourceKeyString()]
    public const String SObjectExpectedInArray = "ZaldeTix.DBXCommonResStrs:SObjectExpectedInArray";
    [TResourceKeyString()]
    public const String SStringExpectedInArray = "ZaldeTix.DBXCommonResStrs:SStringExpectedInArray";
    [TResourceKeyString()]
    public const String SArrayExpectedForField = "ZaldeTix.DBXCommonResStrs:SArrayExpectedForField";
    [TResourceKeyString()]
    public const String SObjectExpectedForField = "ZaldeTix.DBXCommonResStrs:SObjectExpectedForField";
    [TResourceKeyString()]
    public const String SStringExpectedForField = "ZaldeTix.DBXCommonResStrs:SStringExpectedForField";
    [TResourceKeyString()]
    public const String SNoProductNameFound = "ZaldeTix.DBXCommonResStrs:SNoProductNameFound";
    [TResourceKeyString()]
    public const String SNoDialectForProduct = "ZaldeTix.DBXCommonResStrs:SNoDialectForProduct";
    [TResourceKeyString()]
    public const String SDialectTypeNotFound = "ZaldeTix.DBXCommonResStrs:SDialectTypeNotFound";
    /// <summary>
    /// SBeforeRow and SAfterRow form a pair of separate keys, and SPastEndOfCursor is a third key
    /// with a value of its own.
    /// </summary>
    [TResourceKeyString()]
    public const String SBeforeRow = "ZaldeTix.DBXCommonResStrs:SBeforeRow";
    [TResourceKeyString()]
    public const String SAfterRow = "ZaldeTix.DBXCommonResStrs:SAfterRow";
    [TResourceKeyString()]
    public const String SUnknownDataType = "ZaldeTix.DBXCommonResStrs:SUnknownDataType";
    [TResourceKeyString()]
    public const String SNoMetadataProvider = "ZaldeTix.DBXCommonResStrs:SNoMetadataProvider";
    [TResourceKeyString()]
    public const String SUnexpectedMetaDataType = "ZaldeTix.DBXCommonResStrs:SUnexpectedMetaDataType";
    [TResourceKeyString()]
    public const String SInsertNotCalled = "ZaldeTix.DBXCommonResStrs:SInsertNotCalled";
    [TResourceKeyString()]
    public const String SPostNotCalled = "ZaldeTix.DBXCommonResStrs:SPostNotCalled";
    [TResourceKeyString()]
    public const String SMustKeepOriginalColumnOrder = "ZaldeTix.DBXCommonResStrs:SMustKeepOriginalColumnOrder";
    [TResourceKeyString()]
    public const String SObjectNotSupported = "ZaldeTix.DBXCommonResStrs:SObjectNotSupported";
    [TResourceKeyString()]
    public const String SUnexpectedDataType = "ZaldeTix.DBXCommonResStrs:SUnexpectedDataType";
    [TResourceKeyString()]
    public const String SDriverAlreadyRegistered = "ZaldeTix.DBXCommonResStrs:SDriverAlreadyRegistered";
    [TResourceKeyString()]
    public const String SNotDefinedIn = "ZaldeTix.DBXCommonResStrs:SNotDefinedIn";
    /// <summary>
    /// From here through SDBXErrVendorLibUnspecified each name starts with SDBXErr, and that prefix
    /// is part of the value. As a result, SDBXErrInvalidType is a different key from
    /// SInvalidDataType or SUnexpectedDataType, and SDBXErrInvalidHandle differs from
    /// SInvalidHandle.
    /// </summary>
    [TResourceKeyString()]
    public const String SDBXErrNone = "ZaldeTix.DBXCommonResStrs:SDBXErrNone";
    [TResourceKeyString()]
    public const String SDBXErrWarning = "ZaldeTix.DBXCommonResStrs:SDBXErrWarning";
    [TResourceKeyString()]
    public const String SDBXErrNoMemory = "ZaldeTix.DBXCommonResStrs:SDBXErrNoMemory";
    [TResourceKeyString()]
    public const String SDBXErrUnsupportedFieldType = "ZaldeTix.DBXCommonResStrs:SDBXErrUnsupportedFieldType";
    [TResourceKeyString()]
    public const String SDBXErrInvalidHandle = "ZaldeTix.DBXCommonResStrs:SDBXErrInvalidHandle";
    [TResourceKeyString()]
    public const String SDBXErrNotSupported = "ZaldeTix.DBXCommonResStrs:SDBXErrNotSupported";
    [TResourceKeyString()]
    public const String SDBXErrInvalidTime = "ZaldeTix.DBXCommonResStrs:SDBXErrInvalidTime";
    [TResourceKeyString()]
    public const String SDBXErrInvalidType = "ZaldeTix.DBXCommonResStrs:SDBXErrInvalidType";
    [TResourceKeyString()]
    public const String SDBXErrInvalidOrdinal = "ZaldeTix.DBXCommonResStrs:SDBXErrInvalidOrdinal";
    [TResourceKeyString()]
    public const String SDBXErrInvalidParameter = "ZaldeTix.DBXCommonResStrs:SDBXErrInvalidParameter";
    [TResourceKeyString()]
    public const String SDBXErrEOF = "ZaldeTix.DBXCommonResStrs:SDBXErrEOF";
    /// <summary>
    /// SDBXErrParameterNotSet and SParameterNotSet, declared after GetResourceString, are two keys
    /// that differ only by the SDBXErr part.
    /// </summary>
    [TResourceKeyString()]
    public const String SDBXErrParameterNotSet = "ZaldeTix.DBXCommonResStrs:SDBXErrParameterNotSet";
    [TResourceKeyString()]
    public const String SDBXErrInvalidUserOrPassword = "ZaldeTix.DBXCommonResStrs:SDBXErrInvalidUserOrPassword";
    [TResourceKeyString()]
    public const String SDBXErrInvalidPrecision = "ZaldeTix.DBXCommonResStrs:SDBXErrInvalidPrecision";
    [TResourceKeyString()]
    public const String SDBXErrInvalidLength = "ZaldeTix.DBXCommonResStrs:SDBXErrInvalidLength";
    [TResourceKeyString()]
    public const String SDBXErrInvalidIsolationLevel = "ZaldeTix.DBXCommonResStrs:SDBXErrInvalidIsolationLevel";
    [TResourceKeyString()]
    public const String SDBXErrInvalidTransactionId = "ZaldeTix.DBXCommonResStrs:SDBXErrInvalidTransactionId";
    [TResourceKeyString()]
    public const String SDBXErrDuplicateTransactionId = "ZaldeTix.DBXCommonResStrs:SDBXErrDuplicateTransactionId";
    [TResourceKeyString()]
    public const String SDBXErrDriverRestricted = "ZaldeTix.DBXCommonResStrs:SDBXErrDriverRestricted";
    [TResourceKeyString()]
    public const String SDBXErrTransactionActive = "ZaldeTix.DBXCommonResStrs:SDBXErrTransactionActive";
    [TResourceKeyString()]
    public const String SDBXErrMultipleTransactionNotEnabled = "ZaldeTix.DBXCommonResStrs:SDBXErrMultipleTransactionNotEnabled";
    [TResourceKeyString()]
    public const String SDBXErrConnectionFailed = "ZaldeTix.DBXCommonResStrs:SDBXErrConnectionFailed";
    [TResourceKeyString()]
    public const String SDBXErrDriverInitFailed = "ZaldeTix.DBXCommonResStrs:SDBXErrDriverInitFailed";
    [TResourceKeyString()]
    public const String SDBXErrOptimisticLockFailed = "ZaldeTix.DBXCommonResStrs:SDBXErrOptimisticLockFailed";
    [TResourceKeyString()]
    public const String SDBXErrInvalidReference = "ZaldeTix.DBXCommonResStrs:SDBXErrInvalidReference";
    [TResourceKeyString()]
    public const String SDBXErrNoTable = "ZaldeTix.DBXCommonResStrs:SDBXErrNoTable";
    [TResourceKeyString()]
    public const String SDBXErrMissingParameterMarker = "ZaldeTix.DBXCommonResStrs:SDBXErrMissingParameterMarker";
    [TResourceKeyString()]
    public const String SDBXErrNotImplemented = "ZaldeTix.DBXCommonResStrs:SDBXErrNotImplemented";
    [TResourceKeyString()]
    public const String SDBXErrDriverIncompatible = "ZaldeTix.DBXCommonResStrs:SDBXErrDriverIncompatible";
    [TResourceKeyString()]
    public const String SDBXErrInvalidArgument = "ZaldeTix.DBXCommonResStrs:SDBXErrInvalidArgument";
    [TResourceKeyString()]
    public const String SDBXErrNoData = "ZaldeTix.DBXCommonResStrs:SDBXErrNoData";
    [TResourceKeyString()]
    public const String SDBXErrVendorError = "ZaldeTix.DBXCommonResStrs:SDBXErrVendorError";
    [TResourceKeyString()]
    public const String SDBXErrUnrecognizedCommandType = "ZaldeTix.DBXCommonResStrs:SDBXErrUnrecognizedCommandType";
    /// <summary>
    /// SDBXErrSchemaNameUnspecified, SNoSchemaNameSpecified and SUnknownSchemaName are three
    /// separate keys, each holding its own value.
    /// </summary>
    [TResourceKeyString()]
    public const String SDBXErrSchemaNameUnspecified = "ZaldeTix.DBXCommonResStrs:SDBXErrSchemaNameUnspecified";
    [TResourceKeyString()]
    public const String SDBXErrDatabaseUnspecified = "ZaldeTix.DBXCommonResStrs:SDBXErrDatabaseUnspecified";
    [TResourceKeyString()]
    public const String SDBXErrLibraryNameUnspecified = "ZaldeTix.DBXCommonResStrs:SDBXErrLibraryNameUnspecified";
    [TResourceKeyString()]
    public const String SDBXErrGetDriverFuncUnspecified = "ZaldeTix.DBXCommonResStrs:SDBXErrGetDriverFuncUnspecified";
    [TResourceKeyString()]
    public const String SDBXErrVendorLibUnspecified = "ZaldeTix.DBXCommonResStrs:SDBXErrVendorLibUnspecified";
    [TResourceKeyString()]
    public const String SInvalidOrderByColumn = "ZaldeTix.DBXCommonResStrs:SInvalidOrderByColumn";
    [TResourceKeyString()]
    public const String SIllegalArgument = "ZaldeTix.DBXCommonResStrs:SIllegalArgument";
    [TResourceKeyString()]
    public const String SUnsupportedOperation = "ZaldeTix.DBXCommonResStrs:SUnsupportedOperation";
    [TResourceKeyString()]
    public const String SUnexpectedStringOverflow = "ZaldeTix.DBXCommonResStrs:SUnexpectedStringOverflow";
    /// <summary>
    /// SUTF8InvalidHeaderByte, SUTF8UnexpectedByte and SUTF8Start share the SUTF8 start but are
    /// three separate keys. A shared start in the name has no effect on how they are looked up.
    /// </summary>
    [TResourceKeyString()]
    public const String SUTF8InvalidHeaderByte = "ZaldeTix.DBXCommonResStrs:SUTF8InvalidHeaderByte";
    [TResourceKeyString()]
    public const String SUTF8UnexpectedByte = "ZaldeTix.DBXCommonResStrs:SUTF8UnexpectedByte";
    [TResourceKeyString()]
    public const String SUTF8Start = "ZaldeTix.DBXCommonResStrs:SUTF8Start";
    /// <summary>
    /// Json here is written with small letters, unlike SInvalidJSONFieldType and SJSONByteStream;
    /// the key follows the name as it stands.
    /// </summary>
    [TResourceKeyString()]
    public const String SInvalidJsonStream = "ZaldeTix.DBXCommonResStrs:SInvalidJsonStream";
    [TResourceKeyString()]
    public const String SNoConversionToJSON = "ZaldeTix.DBXCommonResStrs:SNoConversionToJSON";
    [TResourceKeyString()]
    public const String SNoConversionToDBX = "ZaldeTix.DBXCommonResStrs:SNoConversionToDBX";
    [TResourceKeyString()]
    public const String SNoJSONConversion = "ZaldeTix.DBXCommonResStrs:SNoJSONConversion";
    /// <summary>
    /// From here the keys mix label-like names such as SColumnName or SIsNullable with message-like
    /// ones such as SUnclosedQuotes. Nothing in the value marks which kind a key is, so every key
    /// is passed to GetResourceString in the same way.
    /// </summary>
    [TResourceKeyString()]
    public const String SIsLiteralSupported = "ZaldeTix.DBXCommonResStrs:SIsLiteralSupported";
    /// <summary>
    /// SDataType, SDbxDataType, SUnknownDataType and SUnexpectedDataType are four separate keys;
    /// SDataType and SDbxDataType differ only by the Dbx part.
    /// </summary>
    [TResourceKeyString()]
    public const String SDataType = "ZaldeTix.DBXCommonResStrs:SDataType";
    [TResourceKeyString()]
    public const String SCatalogName = "ZaldeTix.DBXCommonResStrs:SCatalogName";
    [TResourceKeyString()]
    public const String SProcedureType = "ZaldeTix.DBXCommonResStrs:SProcedureType";
    [TResourceKeyString()]
    public const String SUnclosedQuotes = "ZaldeTix.DBXCommonResStrs:SUnclosedQuotes";
    [TResourceKeyString()]
    public const String SDefaultValue = "ZaldeTix.DBXCommonResStrs:SDefaultValue";
    [TResourceKeyString()]
    public const String SForeignKeyName = "ZaldeTix.DBXCommonResStrs:SForeignKeyName";
    [TResourceKeyString()]
    public const String SIndexName = "ZaldeTix.DBXCommonResStrs:SIndexName";
    [TResourceKeyString()]
    public const String SIsUnsigned = "ZaldeTix.DBXCommonResStrs:SIsUnsigned";
    [TResourceKeyString()]
    public const String SIsUnique = "ZaldeTix.DBXCommonResStrs:SIsUnique";
    [TResourceKeyString()]
    public const String SPrimaryKeyName = "ZaldeTix.DBXCommonResStrs:SPrimaryKeyName";
    [TResourceKeyString()]
    public const String SIsAscending = "ZaldeTix.DBXCommonResStrs:SIsAscending";
    [TResourceKeyString()]
    public const String SOrdinalOutOfRange = "ZaldeTix.DBXCommonResStrs:SOrdinalOutOfRange";
    /// <summary>
    /// SScale, SMinimumScale and SMaximumScale are separate keys, as are SPrecision and
    /// SCannotHoldWantedPrecision; each pair of names yields a pair of different values.
    /// </summary>
    [TResourceKeyString()]
    public const String SScale = "ZaldeTix.DBXCommonResStrs:SScale";
    [TResourceKeyString()]
    public const String SColumnName = "ZaldeTix.DBXCommonResStrs:SColumnName";
    [TResourceKeyString()]
    public const String STableSchemaName = "ZaldeTix.DBXCommonResStrs:STableSchemaName";
    [TResourceKeyString()]
    public const String SPrimaryColumnName = "ZaldeTix.DBXCommonResStrs:SPrimaryColumnName";
    [TResourceKeyString()]
    public const String SOrdinal = "ZaldeTix.DBXCommonResStrs:SOrdinal";
    [TResourceKeyString()]
    public const String SWrongAccessorForType = "ZaldeTix.DBXCommonResStrs:SWrongAccessorForType";
    [TResourceKeyString()]
    public const String SIsCaseSensitive = "ZaldeTix.DBXCommonResStrs:SIsCaseSensitive";
    /// <summary>
    /// SMinimumVersion and SMaximumVersion differ only in their first word, and so do their keys.
    /// </summary>
    [TResourceKeyString()]
    public const String SMinimumVersion = "ZaldeTix.DBXCommonResStrs:SMinimumVersion";
    [TResourceKeyString()]
    public const String SIsSearchableWithLike = "ZaldeTix.DBXCommonResStrs:SIsSearchableWithLike";
    [TResourceKeyString()]
    public const String SCreateParameters = "ZaldeTix.DBXCommonResStrs:SCreateParameters";
    [TResourceKeyString()]
    public const String SPackageName = "ZaldeTix.DBXCommonResStrs:SPackageName";
    [TResourceKeyString()]
    public const String SParameterMode = "ZaldeTix.DBXCommonResStrs:SParameterMode";
    [TResourceKeyString()]
    public const String SPrecision = "ZaldeTix.DBXCommonResStrs:SPrecision";
    [TResourceKeyString()]
    public const String SIsBestMatch = "ZaldeTix.DBXCommonResStrs:SIsBestMatch";
    [TResourceKeyString()]
    public const String SMissingImplementation = "ZaldeTix.DBXCommonResStrs:SMissingImplementation";
    [TResourceKeyString()]
    public const String SNoSchemaNameSpecified = "ZaldeTix.DBXCommonResStrs:SNoSchemaNameSpecified";
    [TResourceKeyString()]
    public const String SMaximumVersion = "ZaldeTix.DBXCommonResStrs:SMaximumVersion";
    /// <summary>
    /// SIsAutoIncrement and SIsAutoIncrementable differ only by the trailing "able". Because the
    /// whole name is the suffix, their values also differ, giving two keys and two texts.
    /// </summary>
    [TResourceKeyString()]
    public const String SIsAutoIncrement = "ZaldeTix.DBXCommonResStrs:SIsAutoIncrement";
    [TResourceKeyString()]
    public const String SLiteralSuffix = "ZaldeTix.DBXCommonResStrs:SLiteralSuffix";
    [TResourceKeyString()]
    public const String SCreateFormat = "ZaldeTix.DBXCommonResStrs:SCreateFormat";
    [TResourceKeyString()]
    public const String SSchemaName = "ZaldeTix.DBXCommonResStrs:SSchemaName";
    [TResourceKeyString()]
    public const String SIsConcurrencyType = "ZaldeTix.DBXCommonResStrs:SIsConcurrencyType";
    [TResourceKeyString()]
    public const String SReservedWord = "ZaldeTix.DBXCommonResStrs:SReservedWord";
    [TResourceKeyString()]
    public const String SPrimaryCatalogName = "ZaldeTix.DBXCommonResStrs:SPrimaryCatalogName";
    [TResourceKeyString()]
    public const String SUserName = "ZaldeTix.DBXCommonResStrs:SUserName";
    [TResourceKeyString()]
    public const String SExternalDefinition = "ZaldeTix.DBXCommonResStrs:SExternalDefinition";
    [TResourceKeyString()]
    public const String STypeName = "ZaldeTix.DBXCommonResStrs:STypeName";
    [TResourceKeyString()]
    public const String SIsNullable = "ZaldeTix.DBXCommonResStrs:SIsNullable";
    [TResourceKeyString()]
    public const String SProviderDbType = "ZaldeTix.DBXCommonResStrs:SProviderDbType";
    [TResourceKeyString()]
    public const String SIsFixedLength = "ZaldeTix.DBXCommonResStrs:SIsFixedLength";
    [TResourceKeyString()]
    public const String SIsSearchable = "ZaldeTix.DBXCommonResStrs:SIsSearchable";
    [TResourceKeyString()]
    public const String SConstraintName = "ZaldeTix.DBXCommonResStrs:SConstraintName";
    [TResourceKeyString()]
    public const String SUnknownSchemaName = "ZaldeTix.DBXCommonResStrs:SUnknownSchemaName";
    [TResourceKeyString()]
    public const String SParameterName = "ZaldeTix.DBXCommonResStrs:SParameterName";
    [TResourceKeyString()]
    public const String STableType = "ZaldeTix.DBXCommonResStrs:STableType";
    [TResourceKeyString()]
    public const String SViewName = "ZaldeTix.DBXCommonResStrs:SViewName";
    [TResourceKeyString()]
    public const String SMinimumScale = "ZaldeTix.DBXCommonResStrs:SMinimumScale";
    [TResourceKeyString()]
    public const String SColumnSize = "ZaldeTix.DBXCommonResStrs:SColumnSize";
    [TResourceKeyString()]
    public const String SIsUnicode = "ZaldeTix.DBXCommonResStrs:SIsUnicode";
    [TResourceKeyString()]
    public const String SIsFixedPrecisionScale = "ZaldeTix.DBXCommonResStrs:SIsFixedPrecisionScale";
    [TResourceKeyString()]
    public const String SUnexpectedSymbol = "ZaldeTix.DBXCommonResStrs:SUnexpectedSymbol";
    [TResourceKeyString()]
    public const String SUnknownTableType = "ZaldeTix.DBXCommonResStrs:SUnknownTableType";
    [TResourceKeyString()]
    public const String SMetaDataCommandExpected = "ZaldeTix.DBXCommonResStrs:SMetaDataCommandExpected";
    [TResourceKeyString()]
    public const String SLiteralPrefix = "ZaldeTix.DBXCommonResStrs:SLiteralPrefix";
    [TResourceKeyString()]
    public const String SIsPrimary = "ZaldeTix.DBXCommonResStrs:SIsPrimary";
    [TResourceKeyString()]
    public const String SSynonymName = "ZaldeTix.DBXCommonResStrs:SSynonymName";
    [TResourceKeyString()]
    public const String SRoleName = "ZaldeTix.DBXCommonResStrs:SRoleName";
    [TResourceKeyString()]
    public const String STableCatalogName = "ZaldeTix.DBXCommonResStrs:STableCatalogName";
    [TResourceKeyString()]
    public const String SMaximumScale = "ZaldeTix.DBXCommonResStrs:SMaximumScale";
    [TResourceKeyString()]
    public const String SPrimarySchemaName = "ZaldeTix.DBXCommonResStrs:SPrimarySchemaName";
    [TResourceKeyString()]
    public const String SMustCallNextFirst = "ZaldeTix.DBXCommonResStrs:SMustCallNextFirst";
    [TResourceKeyString()]
    public const String SDbxDataType = "ZaldeTix.DBXCommonResStrs:SDbxDataType";
    [TResourceKeyString()]
    public const String SIsLong = "ZaldeTix.DBXCommonResStrs:SIsLong";
    [TResourceKeyString()]
    public const String SPrimaryTableName = "ZaldeTix.DBXCommonResStrs:SPrimaryTableName";
    [TResourceKeyString()]
    public const String SMaxInline = "ZaldeTix.DBXCommonResStrs:SMaxInline";
    [TResourceKeyString()]
    public const String STableName = "ZaldeTix.DBXCommonResStrs:STableName";
    [TResourceKeyString()]
    public const String SProcedureName = "ZaldeTix.DBXCommonResStrs:SProcedureName";
    [TResourceKeyString()]
    public const String SIsAutoIncrementable = "ZaldeTix.DBXCommonResStrs:SIsAutoIncrementable";
    [TResourceKeyString()]
    public const String SPastEndOfCursor = "ZaldeTix.DBXCommonResStrs:SPastEndOfCursor";
    [TResourceKeyString()]
    public const String SDefinition = "ZaldeTix.DBXCommonResStrs:SDefinition";
    [TResourceKeyString()]
    public const String SNoTypeWithEnoughPrecision = "ZaldeTix.DBXCommonResStrs:SNoTypeWithEnoughPrecision";
    [TResourceKeyString()]
    public const String SCannotBeUsedForAutoIncrement = "ZaldeTix.DBXCommonResStrs:SCannotBeUsedForAutoIncrement";
    [TResourceKeyString()]
    public const String SNoBlobTypeFound = "ZaldeTix.DBXCommonResStrs:SNoBlobTypeFound";
    /// <summary>
    /// STypeNameNotFound, STypeNotFound and SDialectTypeNotFound are three keys that are easy to
    /// confuse; each fetches its own text.
    /// </summary>
    [TResourceKeyString()]
    public const String STypeNameNotFound = "ZaldeTix.DBXCommonResStrs:STypeNameNotFound";
    [TResourceKeyString()]
    public const String SWrongViewDefinition = "ZaldeTix.DBXCommonResStrs:SWrongViewDefinition";
    [TResourceKeyString()]
    public const String SNoSignedTypeFound = "ZaldeTix.DBXCommonResStrs:SNoSignedTypeFound";
    [TResourceKeyString()]
    public const String SCannotHoldWantedPrecision = "ZaldeTix.DBXCommonResStrs:SCannotHoldWantedPrecision";
    [TResourceKeyString()]
    public const String SCannotHoldWantedScale = "ZaldeTix.DBXCommonResStrs:SCannotHoldWantedScale";
    [TResourceKeyString()]
    public const String STypeNotFound = "ZaldeTix.DBXCommonResStrs:STypeNotFound";
    [TResourceKeyString()]
    public const String SCannotHoldUnicodeChars = "ZaldeTix.DBXCommonResStrs:SCannotHoldUnicodeChars";
    [TResourceKeyString()]
    public const String SCannotRecreateConstraint = "ZaldeTix.DBXCommonResStrs:SCannotRecreateConstraint";
    [TResourceKeyString()]
    public const String SUnknownColumnName = "ZaldeTix.DBXCommonResStrs:SUnknownColumnName";
    /// <summary>
    /// SUnsupportedType, STypeNotSupported and SDBXErrUnsupportedFieldType are separate keys; a
    /// caller must use the exact constant for the text it wants.
    /// </summary>
    [TResourceKeyString()]
    public const String SUnsupportedType = "ZaldeTix.DBXCommonResStrs:SUnsupportedType";
    /// <summary>The text of one of this unit's strings, by its key.</summary>
    public static string GetResourceString(string Key)
    {
      // The key is passed on unchanged, together with this class's type. For example,
      // GetResourceString(SBadVariantType) sends "ZaldeTix.DBXCommonResStrs:SBadVariantType" and
      // typeof(DBXCommonResStrs). Nothing here checks that Key is one of the constants above, so a
      // null or unrelated key goes straight to that call, and whatever it returns or throws
      // reaches the caller. Calling this method is a static member use, so the type initializer
      // has finished before this line runs.
      return Elrevia.Delphi.Units.System.GetResourceString(typeof(DBXCommonResStrs), Key);
    }

    /// <summary>
    /// A constant's place in the class does not matter, so these keys declared after the method
    /// behave the same as those before it. SParameterNotSet and SInvalidHandle each have an SDBXErr
    /// counterpart with a different value.
    /// </summary>
    [TResourceKeyString()]
    public const String SParameterNotSet = "ZaldeTix.DBXCommonResStrs:SParameterNotSet";
    [TResourceKeyString()]
    public const String SInvalidHandle = "ZaldeTix.DBXCommonResStrs:SInvalidHandle";
    #endregion;
    /// <summary>
    /// Runs once, before the first call to a static method of this class. Reading one of the
    /// constants does not start it, because a const value is placed directly into the calling code
    /// when that code is built. If anything in this body throws, the runtime reports a
    /// TypeInitializationException for this class on that use and on every later one.
    /// </summary>
    static DBXCommonResStrs() {
      // This class's own initializer is already running on this thread here. The runtime therefore
      // treats the request as met and returns without starting it again.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
      // Makes sure Elrevia.Delphi.Units.System has finished its static setup before this
      // initializer completes, and GetResourceString calls into that type. If that type's
      // initializer throws, RunClassConstructor raises a TypeInitializationException, which in
      // turn fails this initializer.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      // Runs after both class constructors above, so code placed in EnsureInitialized could rely
      // on them. The method has no body, so the call adds no work.
      EnsureInitialized();
    }
    /// <summary>
    /// Has no body. Calling it from outside is a static method call, which makes the runtime run
    /// this class's static constructor first if it has not run yet; further calls do nothing.
    /// </summary>
    public static void EnsureInitialized() {
    }
  }
}
#pragma warning restore 1591
